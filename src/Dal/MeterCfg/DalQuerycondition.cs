/*
 * Reads QueryCondition rows through the inherited base helpers. Its added method reports whether a
 * saved query with a given SaveName exists by counting the matching rows.
 */
using System.Linq;
using System.Data.OleDb;
using Dal.Base;
using Model.DB;

namespace Dal.MeterCfg
{
    public class DalQuerycondition:Dal.Base.MeterCfg.DalQueryCondition
    {
        public DalQuerycondition(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }
        public DalQuerycondition()
        {
        }

        public bool CheckTblIsExist(string sqlConn, string tblName)
        {
            string sql = "select count(*) from QueryCondition where [SaveName]=? ";
            OleDbParameter[] pars = new OleDbParameter[] { new OleDbParameter("@SaveName", tblName ?? string.Empty) };
            // Any count above zero, including several rows with the same SaveName, means the name
            // exists.
            if ((int)this.ExecuteScalar(sqlConn, sql, DB.ReadAndWrite, pars) > 0)
                return true;
            else
                return false;
        }

    }
}
