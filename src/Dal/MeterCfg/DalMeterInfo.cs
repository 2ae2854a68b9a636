/*
 * Reads and updates MeterInfo rows through the inherited ExecuteScalar and ExecuteNonQuery
 * helpers, always in read-write mode. Lookups by name bind the meter name as a positional OleDb
 * parameter, sending null as an empty string. The channel-count update and the max-ID query build
 * their SQL from integers instead.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using Dal.Base;

namespace Dal.MeterCfg
{
    public class DalMeterInfo:Dal.Base.MeterCfg.DalMeterInfo
    {
        public DalMeterInfo(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }
        public DalMeterInfo()
        {
        }

        public virtual int UpDateMeterName(string sqlConn,string MeterName)
        {
            // There is no WHERE clause, so every MeterInfo row receives the new name; the result
            // is the affected row count.
            string sql = "update MeterInfo set [MeterName]=?";
            OleDbParameter[] pars = new OleDbParameter[] { new OleDbParameter("@MeterName", MeterName ?? string.Empty) };
            return this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, pars);
        }
        public virtual int UpdateMeterInfoSate(string sqlConn,int ChNumber)
        {
            string sql = "update MeterInfo set ChNumber=" + ChNumber.ToString();
            return this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, null);
        }

        public virtual int GetAINum(string sqlConn, string MeterName)
        {
            string sql = "select ChNumber from MeterInfo where MeterName=?";
            OleDbParameter[] pars = new OleDbParameter[] { new OleDbParameter("@MeterName", MeterName ?? string.Empty) };
            // The scalar is unboxed straight to int, so a name with no matching row gives a null
            // result and throws instead of returning a default.
            return (int)this.ExecuteScalar(sqlConn, sql, DB.ReadAndWrite, pars);
        }

        public virtual int GetMeterComType(string sqlConn, string MeterName)
        {
            string sql = "select CommTypeId from MeterInfo where MeterName=?";
            OleDbParameter[] pars = new OleDbParameter[] { new OleDbParameter("@MeterName", MeterName ?? string.Empty) };
            // As with GetAINum, a missing name throws on the int unboxing.
            return (int)this.ExecuteScalar(sqlConn, sql, DB.ReadAndWrite, pars);
        }


        public virtual int GetMaxID(string sqlConn)
        {
            string sql = "select Max(Id) from MeterInfo";
            object obj = this.ExecuteScalar(sqlConn, sql, DB.ReadAndWrite, null);
            // Max over an empty table yields NULL, which is reported as 0.
            if (obj == null || obj == DBNull.Value)
                return 0;
            else
                return int.Parse(obj.ToString());
        }

    }
}
