/*
 * Offers a shared instance that forwards to the inherited data-access object. It provides two
 * existence checks, table creation, reading and updating a server port, and adding a model.
 */
using Model.DB.ProjectCfg;
using Dal.Base.ProjectCfg;

namespace Bll.ProjectCfg
{
    public class BllModbusServerConfig : Bll.Base.ProjectCfg.BllModbusServerConfig
    {
        private static BllModbusServerConfig bllModbusServerConfig;
        public BllModbusServerConfig()
        {
        }
        public static BllModbusServerConfig Instance()
        {
            if (bllModbusServerConfig == null)
            {
                bllModbusServerConfig = new BllModbusServerConfig();
            }
            return bllModbusServerConfig;
        }
        /*MeterDB*/

        public bool CheckTblIsExist(string sqlConn)
        {
            // This overload checks without a table name, while the next one names the table
            // explicitly.
            return dal.CheckTblIsExist(sqlConn);
        }
        
        public bool CheckTblIsExist(string sqlConn, string tblName)
        {
            return dal.CheckTblIsExist(sqlConn, tblName);
        }
        public bool CreateMeterDBTbl(string sqlConn)
        {
            // Only the connection string is passed, so the data layer decides which table gets
            // created.
            return dal.CreateMeterDBTbl(sqlConn);
        }
        /// <summary>
        /// 查找modbus server 设置连接端口号
        /// </summary>
        /// <param name="sqlcon"></param>
        /// <returns></returns>
        public int GetModbusServerPort(string sqlcon)
        {
            return dal.GetModbusServerPort(sqlcon);
        }
        /// <summary>
        /// 更新modbus server 设置连接端口号
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="ModbusServerPort"></param>
        /// <returns></returns>
        public bool updateModbusServerPort(string sqlConn, int ModbusServerPort)
        {
            // Whatever int the caller gives is forwarded unchanged as the port.
            return dal.updateModbusServerPort(sqlConn, ModbusServerPort);
        }
        public bool Add(string sqlConn, ModModbusServerConfig model)
        {
            // Add goes through a cast to DalModbusServerConfig, which throws InvalidCastException
            // when dal holds any other type.
            return ((DalModbusServerConfig)dal).Add(sqlConn, model);
        }
    }
}
