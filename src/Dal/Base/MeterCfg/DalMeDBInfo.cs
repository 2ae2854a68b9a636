/*
 * Reads and writes rows of the MeDBInfo table through the connection helpers inherited from
 * MeterCfgBase, passing a caller-supplied connection string to every call. Each write builds a SQL
 * statement and fills an OleDbParameter array from a ModMeDBInfo in the same order as the
 * placeholders. It then turns the helper's result into a new id or a success flag. Reads come back
 * either as one ModMeDBInfo taken from a data reader or as a DataTable whose SQL the caller shapes
 * with raw column, filter and sort text. No state is kept between calls, so the methods may be
 * called in any order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Text.RegularExpressions;
using Model.DB.MeterCfg;

namespace Dal.Base.MeterCfg
{
    /// <summary>
    /// Abstract base for MeDBInfo access; Instance hands out the concrete Dal.MeterCfg.DalMeDBInfo,
    /// and every member except UpdateBitField and GetSelectList is virtual so that subclass can
    /// replace it.
    /// </summary>
    public abstract class DalMeDBInfo : MeterCfgBase
    {
        public DalMeDBInfo()
        {

        }

        /// <summary>
        /// Passes the connection kind straight to MeterCfgBase; the parameterless form calls
        /// MeterCfgBase's parameterless constructor instead.
        /// </summary>
        public DalMeDBInfo(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {

        }

        /// <summary>
        /// Creates a fresh concrete object with its parameterless constructor on every call rather
        /// than returning a shared one.
        /// </summary>
        public static Dal.MeterCfg.DalMeDBInfo Instance()
        {
            return new Dal.MeterCfg.DalMeDBInfo();
        }

        #region  BasicMethod

        /// <summary>
        /// 增加一条记录
        /// </summary>
        public virtual int Add(string sqlConn, ModMeDBInfo model)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("insert into MeDBInfo (");
            strSql.Append("[DBName],[DBKey],[DBDiscPath],[DBAbsPath],[DBState])");
            strSql.Append("values (");
            // The trailing select runs in the same batch, so ExecuteScalar receives the identity
            // generated by this insert as the first column of its single row, for example 42.
            strSql.Append("@DBName,@DBKey,@DBDiscPath,@DBAbsPath,@DBState);select SCOPE_IDENTITY() as InsertId");

            // OleDb binds parameters by position, not by name, so this array must stay in the same
            // order as the placeholders in the statement.
            OleDbParameter[] parameters = {
					new OleDbParameter("@DBName", OleDbType.VarChar,100),//数据库名称
					new OleDbParameter("@DBKey", OleDbType.VarChar,50),//数据库KEY
					new OleDbParameter("@DBDiscPath", OleDbType.VarChar,200),//数据库地址
					new OleDbParameter("@DBAbsPath", OleDbType.VarChar,-1),//数据库绝对地址
					new OleDbParameter("@DBState", OleDbType.SmallInt,2)};//数据库状态



            parameters[0].Value = model.DBName;
            parameters[1].Value = model.DBKey;
            parameters[2].Value = model.DBDiscPath;
            parameters[3].Value = model.DBAbsPath;
            parameters[4].Value = model.DBState;

            object obj = ExecuteScalar(sqlConn, strSql.ToString(), DB.ReadAndWrite, parameters);
            // A null result maps to 0, so 0 means no id came back; otherwise the value's text is
            // parsed, for example "42" becomes 42.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return int.Parse(obj.ToString());
            }
        }

        /// <summary>
        /// 增加一条记录，不返回新增纪录的值
        /// </summary>
        public virtual bool AddNoReturn(string sqlConn, ModMeDBInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MeDBInfo (");
            strSql.Append("[DBName],[DBKey],[DBDiscPath],[DBAbsPath],[DBState])");
            strSql.Append("values (");
            strSql.Append("@DBName,@DBKey,@DBDiscPath,@DBAbsPath,@DBState)");

            OleDbParameter[] parameters = {
					new OleDbParameter("@DBName", OleDbType.VarChar,100),//数据库名称
					new OleDbParameter("@DBKey", OleDbType.VarChar,50),//数据库KEY
					new OleDbParameter("@DBDiscPath", OleDbType.VarChar,200),//数据库地址
					new OleDbParameter("@DBAbsPath", OleDbType.VarChar,-1),//数据库绝对地址
					new OleDbParameter("@DBState", OleDbType.SmallInt,2)};//数据库状态


            parameters[0].Value = model.DBName;
            parameters[1].Value = model.DBKey;
            parameters[2].Value = model.DBDiscPath;
            parameters[3].Value = model.DBAbsPath;
            parameters[4].Value = model.DBState;

            // ExecuteNonQuery reports the affected row count, so true means the insert wrote at
            // least one row.
            if (ExecuteNonQuery(sqlConn, strSql.ToString(), DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public virtual bool Update(string sqlConn, ModMeDBInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update MeDBInfo set ");
            strSql.Append("[DBName] = @DBName ,");
            strSql.Append("[DBKey] = @DBKey,");
            strSql.Append("[DBDiscPath] = @DBDiscPath ,");
            strSql.Append("[DBAbsPath] = @DBAbsPath ,");
            strSql.Append("[DBState] = @DBState ");
            // Every column except Id is overwritten from the model, so whatever the model holds,
            // including unset values, is written to the row.
            strSql.Append(" where [Id]=@Id");


            // @Id comes last because its placeholder is last in the statement; under positional
            // binding, moving it would pair values with the wrong columns.
            OleDbParameter[] parameters = {
					new OleDbParameter("@DBName", OleDbType.VarChar,100),//数据库名称
					new OleDbParameter("@DBKey", OleDbType.VarChar,50),//数据库KEY
					new OleDbParameter("@DBDiscPath", OleDbType.VarChar,200),//数据库地址
					new OleDbParameter("@DBAbsPath", OleDbType.VarChar,-1),//数据库绝对地址
					new OleDbParameter("@DBState", OleDbType.SmallInt,2),//数据库状态
					new OleDbParameter("@Id", OleDbType.Integer,4)};//Id


            parameters[0].Value = model.DBName;
            parameters[1].Value = model.DBKey;
            parameters[2].Value = model.DBDiscPath;
            parameters[3].Value = model.DBAbsPath;
            parameters[4].Value = model.DBState;
            parameters[5].Value = model.Id;

            // False when no row has the given Id, since zero rows are affected.
            if (ExecuteNonQuery(sqlConn, strSql.ToString(), DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sets one column of the row with the given Id to the flag, returning false without
        /// touching the database when the column name is empty or fails the pattern.
        /// </summary>
        public bool UpdateBitField(string sqlConn, string fieldName, bool setValue, int id)
        {
            // Column names cannot be passed as parameters, so the name is formatted into the SQL;
            // the pattern accepts only a single word, optionally in brackets, such as "DBState" or
            // "[DBState]", and rejects text like "DBState=1" or names with spaces.
            if (string.IsNullOrEmpty(fieldName) || !Regex.IsMatch(fieldName, @"^\[?\w+\]?$"))
            {
                return false;
            }

            string strSql = string.Format("update MeDBInfo set {0} = @SetValue where [Id]=@Id", fieldName);

            OleDbParameter[] parameters = {
					new OleDbParameter("@SetValue", OleDbType.Integer,1),
					new OleDbParameter("@Id", OleDbType.Integer,4)};//Id

            parameters[0].Value = setValue;
            parameters[1].Value = id;

            if (ExecuteNonQuery(sqlConn, strSql.ToString(), DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public virtual bool Delete(string sqlConn, int id)
        {

            string strSql = @"delete from MeDBInfo where [Id]=@Id";

            OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)};

            parameters[0].Value = id;

            // True only when a row with that Id existed and was removed.
            if (ExecuteNonQuery(sqlConn, strSql.ToString(), DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual ModMeDBInfo GetModel(string sqlConn, int id)
        {

            string strSql = "select * from MeDBInfo where [Id]=@Id";

            OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)};
            parameters[0].Value = id;

            // The using block disposes the reader even if a Parse throws; only the first row is
            // read, and null is returned when no row matches.
            using (OleDbDataReader rd = ExecuteReader(sqlConn, strSql, parameters))
            {
                ModMeDBInfo model = null;
                if (rd.Read())
                {
                    model = new ModMeDBInfo();
                    if (rd["Id"] != DBNull.Value)
                        model.Id = int.Parse(rd["Id"].ToString());
                    // String columns are copied through ToString, so a database NULL becomes an
                    // empty string, while Id and DBState are parsed only when not NULL and
                    // otherwise keep the new model's initial values.
                    model.DBName = rd["DBName"].ToString();
                    model.DBKey = rd["DBKey"].ToString();
                    model.DBDiscPath = rd["DBDiscPath"].ToString();
                    model.DBAbsPath = rd["DBAbsPath"].ToString();
                    if (rd["DBState"] != DBNull.Value)
                        model.DBState = short.Parse(rd["DBState"].ToString());
                }
                rd.Close();
                return model;
            }
        }
        #endregion  BasicMethod

        #region  ExtensionMethod

        /// <summary>
        /// 得到一个DataTable对象集合
        /// </summary>
        /// <param name="top">取值数量</param>
        /// <param name="col">选择列</param>
        /// <param name="where">条件</param>
        /// <param name="orderby">排序</param>
        /// <returns></returns>
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {

            string strTop = "";
            // A negative top is clamped to 0, and 0 means no TOP clause, so all matching rows come
            // back.
            if (top < 0) { top = 0; }
            if (top > 0)
            {
                strTop = " top " + top.ToString();
            }
            if (string.IsNullOrEmpty(col))
            {
                col = "*";
            }
            // where and orderby are raw SQL fragments appended verbatim after their keywords, so
            // they must already be valid SQL; a null or empty value drops the clause.
            if (!string.IsNullOrEmpty(where))
            {
                where = " where " + where;
            }
            if (!string.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }

            // Example: top 5, col empty, where "DBState=1", orderby "Id desc" gives select  top 5
            // * from  MeDBInfo  where DBState=1  order by Id desc, with harmless extra spaces.
            string strSql1 = string.Format("select {3} {0} from  MeDBInfo {1} {2}",
                                           col, where, orderby, strTop);

            // Only the first result table of the dataset is returned.
            DataTable tb = ExecuteDataset(sqlConn, strSql1).Tables[0];
            return tb;
        }
        #endregion ExtensionMethod
    }
}
