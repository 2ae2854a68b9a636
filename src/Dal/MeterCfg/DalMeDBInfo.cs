/*
 * Reads the MeDBInfo table through the inherited MeterCfg base helpers. It looks up one row's
 * DBDiscPath by ID and reports the highest ID in use.
 */
using System;
using System.Linq;
using Dal.Base;

namespace Dal.MeterCfg
{
    public class DalMeDBInfo:Base.MeterCfg.DalMeDBInfo
    {
        public DalMeDBInfo(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }
        public DalMeDBInfo()
        {
        }
        public string GetDbNameByID(string sqlcon, int Id)
        {
            string sql = "Select DBDiscPath from MeDBInfo where ID=" + Id.ToString();
            return (string) this.ExecuteScalar(sqlcon, sql,DB.ReadAndWrite, null);
        }

        public virtual int GetMaxID(string sqlConn)
        {
            string sql = "select Max(Id) from MeDBInfo";
            object obj = this.ExecuteScalar(sqlConn, sql, DB.ReadAndWrite, null);
            // Max over an empty table yields NULL, which is reported as 0.
            if (obj == null || obj == DBNull.Value)
                return 0;
            else
                return int.Parse(obj.ToString());
        }
    }
}
