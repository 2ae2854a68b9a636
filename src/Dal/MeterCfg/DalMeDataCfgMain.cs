/*
 * Gives the largest Id in MeDataCfgMain through a single scalar query.
 */
using System;
using System.Linq;
using Dal.Base;
using Dal.Base.MeterCfg;
using System.Data.OleDb;

namespace Dal.MeterCfg
{
    public class DalMeDataCfgMain : Dal.Base.MeterCfg.DalMeDataCfgMain
    {
        public DalMeDataCfgMain(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalMeDataCfgMain()
            : base()
        {
        }

        /// <summary>
        /// 获得最大记录ID
        /// </summary>
        /// <param name="sqlConn">数据库连接字符串</param>
        /// <returns>最大记录ID</returns>
        public virtual int GetMaxID(String sqlConn)
        {
            string strCol = @"select Max(Id) from MeDataCfgMain";
            Object obj = ExecuteScalar(sqlConn, strCol, DB.ReadAndWrite, null);

            // Max over an empty table yields DBNull, so 0 is returned; Ids 1, 4 and 7 give 7.
            if (obj == null || obj == DBNull.Value) { return 0; }
            else { return int.Parse(obj.ToString()); }
        }

    }
}
