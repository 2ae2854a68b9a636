/*
 * Reads rows from the YAxisUnit table through HisCfgBase's ExecuteDataset, with optional TOP,
 * column list, filter and ordering supplied by the caller.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;

using Model.DB.HisCfg;
namespace Dal.Base.HisCfg
{
    public class DalYAxisUnit : HisCfgBase
    {
        #region  Constructor

        public DalYAxisUnit()
            : base()
        { }

        public DalYAxisUnit(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        { }

        #endregion  Constructor

        #region  Method

        public static Dal.HisCfg.DalYAxisUnit Instance()
        {
            return new Dal.HisCfg.DalYAxisUnit();
        }

        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            string strTop = "";
            // A negative top becomes 0, meaning no TOP clause; an empty col selects all columns,
            // and where and orderby are SQL fragments prefixed only when non-empty.
            if (top < 0)
            {
                top = 0;
            }
            if (top > 0)
            {
                strTop = " top " + top.ToString();
            }

            if (string.IsNullOrEmpty(col))
            {
                col = "*";
            }
            if (!String.IsNullOrEmpty(where))
            {
                where = " where " + where;
            }
            if (!String.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select {3} {0} from YAxisUnit {1} {2}",
                col, where, orderby, strTop);
            DataTable dataTable;
            // Only the first table of the returned DataSet is used.
            dataTable = ExecuteDataset(sqlConn, strSql.ToString()).Tables[0];

            return dataTable;
        }
        #endregion  Method
    }
}
