/*
 * Queries the YAxisConfig table and rewrites one row's LanguageId, Color and Yname by Id, using
 * the command helpers of HisCfgBase and the caller's sqlConn string. The class is concrete and
 * keeps no state of its own between calls.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;

using Model.DB.HisCfg;

namespace Dal.Base.HisCfg
{
    public class DalYAxisConfig : HisCfgBase
    {
        #region  Constructor

        public DalYAxisConfig()
            : base()
        { }

        public DalYAxisConfig(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        { }

        #endregion  Constructor

        #region  Method

        /// <summary>
        /// Returns a new object of the Dal.HisCfg class of the same name on every call; nothing is
        /// cached.
        /// </summary>
        public static Dal.HisCfg.DalYAxisConfig Instance()
        {
            return new Dal.HisCfg.DalYAxisConfig();
        }

        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            string strTop = "";
            // Negative top is clamped to 0, and 0 adds no TOP clause; where and orderby are taken
            // as SQL fragments and get their keywords only when non-empty.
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
            strSql.AppendFormat("select {3} {0} from YAxisConfig {1} {2}",
                col, where, orderby, strTop);
            DataTable dataTable;
            dataTable = ExecuteDataset(sqlConn, strSql.ToString()).Tables[0];

            return dataTable;
        }
        #endregion  Method


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string sqlConn, ModYAxisConfig model)
        {
            // Built before the SQL, but still in placeholder order, with @Id last for the WHERE
            // clause, because OleDb binds by position.
            OleDbParameter[] parameters = {
					new OleDbParameter("@LanguageId", OleDbType.SmallInt,2),
					new OleDbParameter("@Color", OleDbType.Integer),
					new OleDbParameter("@Yname", OleDbType.VarChar,50),
                    new OleDbParameter("@Id", OleDbType.Integer)};
            parameters[0].Value = model.LanguageId;
            parameters[1].Value = model.Color;
            parameters[2].Value = model.Yname;
            parameters[3].Value = model.Id;


            StringBuilder strSql = new StringBuilder();
            strSql.Append("update YAxisConfig set ");
            // Every if (true) runs, so all three columns are always written; Yname is last and
            // carries no trailing comma.
            if (true)
            {
                strSql.Append("[LanguageId] = @LanguageId ,");
            }
            if (true)
            {
                strSql.Append("[Color] = @Color ,");
            }
            if (true)
            {
                strSql.Append("[Yname] = @Yname");
            }
            strSql.Append(" where [Id]=@Id");

            // False when no row has model.Id.
            int rows = ExecuteNonQuery(sqlConn, strSql.ToString(), DB.ReadAndWrite, parameters);
            if (rows > 0)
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
