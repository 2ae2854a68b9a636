/*
 * Offers a shared instance over the inherited data-access object. It updates records by id or by
 * name, deletes by key, checks for a record name or a field, and sets or initialises Modbus
 * address ids. GetAnPerfectAddressID overrides a base virtual member.
 */
using Model.DB.ProjectCfg;
using Bll.Base.ProjectCfg;
using Dal.Base.ProjectCfg;

namespace Bll.ProjectCfg
{
    public class BllProjectDB : Bll.Base.ProjectCfg.BllProjectDB
    {
        private static BllProjectDB bllProjectDB;
        public BllProjectDB()
        {
        }
        public static BllProjectDB Instance()
        {
            if (bllProjectDB == null)
            {
                bllProjectDB = new BllProjectDB();
            }
            return bllProjectDB;
        }
        /// <summary>
        /// 更新库名，关键字  和绝对路径
        /// </summary>
        /// <param name="Con"></param>
        /// <param name="MeterName">关键字</param>
        /// <param name="DBAbsPath">绝对路径</param>
        /// <param name="DBDiscPath">库名称</param>
        /// <returns></returns>
        public bool updateProDBDBName(string Con, string MeterName, string DBDiscPath, string DBAbsPath, int Id)
        {
            // Values are forwarded in signature order, with DBDiscPath before DBAbsPath, which
            // differs from the order of the XML comment above. Id is passed last.
            return dal.updateProDBDBName(Con, MeterName, DBDiscPath, DBAbsPath, Id);
        }

        /// <summary>
        /// 根据连接字符串和关键字删除记录
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="dBKey">关键字</param>
        /// <returns></returns>
        public bool DeleteByDBKey(string sqlConn, string dBKey)
        {
            return dal.DeleteByDBKey(sqlConn, dBKey);
        }

        /// <summary>
        /// 更新ProDB的RecStartFlag状态位
        /// </summary>
        /// <param name="Con"></param>
        /// <param name="DBName"></param>
        /// <param name="sate"></param>
        /// <returns></returns>
        public bool updateProDBState(string Con, string DBName, int sate)
        {
            // The state value is forwarded unchanged, with no range check here.
            return dal.updateProDBState(Con, DBName, sate);
        }

        public bool updateProModbusAddress(string Con, string DBName, int AddressID)
        {
            return dal.updateProModbusAddress(Con, DBName, AddressID);
        }

        public bool updateProDBID(string Conn, int ID)
        {
            return dal.updateProDBID(Conn, ID);
        }

        public bool GetRecName(string Conn, string RecName)
        {
            // Returns a bool, not a name; the result is whatever the data layer reports for
            // RecName.
            return dal.GetRecName(Conn, RecName);
        }

        public override int GetAnPerfectAddressID(string sqlConn)
        {
            // Because this is an override, it runs even when the object is held as the base-class
            // type.
            return dal.GetAnPerfectAddressID(sqlConn);
        }

        public bool IsExistField(string sqlConn, string FieldName)
        {
            return dal.IsExistField(sqlConn, FieldName);
        }

        public bool InitModbusAddressIDs(string sqlConn)
        {
            // Takes only the connection string, so every id it sets is chosen by the data layer.
            return dal.InitModbusAddressIDs(sqlConn);
        }


    }
}
