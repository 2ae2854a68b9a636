/*
 * Reads and writes rows of the ZKFile table through the inherited ExecuteNonQuery and
 * ExecuteDataset helpers, with the connection string passed on every call. Insert and delete use
 * the read-and-write configuration and report success as at least one affected row; the list query
 * builds its SQL from optional parts.
 */
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Dal.Base;

namespace Dal.Base.HisCfg
{
    public class DalZKFile : HisCfgBase
    {
        public DalZKFile() { }
        public DalZKFile(ESqlConnType eSqlConnType) : base(eSqlConnType) { }

        //该类的实例化
        public static Dal.HisCfg.DalZKFile Instance()
        {
            return new Dal.HisCfg.DalZKFile();
        }

        public virtual bool AddNoReturn(string sqlConn, Model.DB.HisCfg.ModZKFile model)
        {
            string strSql = "insert into ZKFile ([ZKFileName],[ZKFilePath])values(@ZKFileName,@ZKFilePath)";

            // OleDb binds parameters by position, so this array must keep the placeholder order.
            OleDbParameter[] parameters = 
            {
                new OleDbParameter("@ZKFileName", OleDbType.VarChar),
				new OleDbParameter("@ZKFilePath", OleDbType.VarChar)
			};
            parameters[0].Value = model.ZKFileName;
            parameters[1].Value = model.ZKFilePath;

            if (ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public virtual bool Delete(string sqlConn, int id)
        {
            string strSql = "delete from ZKFile where [Id]=@Id";
            OleDbParameter[] parameters = 
            {
                new OleDbParameter("@Id", OleDbType.Integer)
			};
            parameters[0].Value = id;

            // An id with no matching row affects nothing, so false is returned.
            if (ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            string strTop = "";
            // Negative top is treated like zero, meaning no row limit.
            if (top < 0) top = 0;
            if (top > 0) strTop = " top " + top;

            if (string.IsNullOrEmpty(col))
                col = "*";
            if (!string.IsNullOrEmpty(where))
                where = " where " + where;
            if (!string.IsNullOrEmpty(orderby))
                orderby = " order by " + orderby;
            // The top clause fills slot {3}, right after select: top 5, empty col and where "Id>3"
            // give "select  top 5 * from ZKFile  where Id>3 ".
            string sql = string.Format("select {3} {0} from ZKFile {1} {2}", col, where, orderby, strTop);
            DataTable dt = ExecuteDataset(sqlConn, sql).Tables[0];
            return dt;
        }
    }

}
