/*
 * Base data-access class for Modbus server settings. It forwards the connection-type constructor
 * to ProjectCfgBase, inserts one settings row, and creates the concrete Dal.ProjectCfg subclass
 * through Instance.
 */
using System.Data.OleDb;
using Model.DB.ProjectCfg;

namespace Dal.Base.ProjectCfg
{
    /// <summary>
    /// Modbus服务配置基Dal
    /// </summary>
    abstract public class DalModbusServerConfig : ProjectCfgBase
    {
        public DalModbusServerConfig()
        { }

        public DalModbusServerConfig(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        { }

        /// <summary>
        /// 新建实例
        /// </summary>
        public static Dal.ProjectCfg.DalModbusServerConfig Instance()
        {
            // The object returned is the subclass in namespace Dal.ProjectCfg, not this abstract
            // base.
            return new Dal.ProjectCfg.DalModbusServerConfig();
        }

        /// <summary>
        /// 增加一条数据，不返回自增列
        /// </summary>
        public virtual bool Add(string sqlConn, ModModbusServerConfig model)
        {
            string strsql = "insert into ModbusServerConfig ([ProjectMainId],[ModbusServerIP],[ModbusServerPort])values(@ProjectMainId,@ModbusServerIP,@ModbusServerPort)";
            // OleDb matches parameters by position rather than by name, so this array must follow
            // the column order of the insert statement.
            OleDbParameter[] param = new OleDbParameter[3]{
				new OleDbParameter("@ProjectMainId", OleDbType.Integer,4),
				new OleDbParameter("@ModbusServerIP", OleDbType.VarChar,50),
				new OleDbParameter("@ModbusServerPort", OleDbType.Integer,4)
			};
            param[0].Value = model.ProjectMainId;
            param[1].Value = model.ModbusServerIP;
            param[2].Value = model.ModbusServerPort;
            // Success means at least one row was affected.
            if (this.ExecuteNonQuery(sqlConn, strsql, DB.ReadAndWrite, param) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
