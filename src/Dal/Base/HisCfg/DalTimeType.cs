/*
 * Reads and writes rows of the TimeType table, whose columns are LanguageId, TypeId, TimeCode and
 * TimeName with Id as key, using the command helpers of HisCfgBase. Each method builds its SQL
 * text, binds model or argument values through an OleDbParameter array in placeholder order and
 * passes the sqlConn string to the matching Execute helper. This table has one more text column
 * than its siblings, so the insert binds four values and the update binds five. No state is shared
 * between calls; writes succeed when at least one row is affected, and GetModel returns null for
 * an unknown Id.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.OleDb;

using Model.DB.HisCfg;

namespace Dal.Base.HisCfg
{
	/// <summary>
	/// 数据访问基础类
	/// </summary>
	public abstract class DalTimeType : HisCfgBase
	{
        public DalTimeType()
        {
            ;
        }

        public DalTimeType(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
            ;
        }
        /// <summary>
        /// Builds a new Dal.HisCfg.DalTimeType each time; the abstract class here cannot be created
        /// directly, and no instance is kept.
        /// </summary>
        public static Dal.HisCfg.DalTimeType Instance()
        {
            return new Dal.HisCfg.DalTimeType();
        }
	
		#region  BasicMethod
        public virtual int Add(string sqlConn, ModTimeType model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into TimeType (");
            strSql.Append("[LanguageId],[TypeId],[TimeCode],[TimeName]");
            strSql.Append(")");
            strSql.Append("values(");
            strSql.Append("@LanguageId,@TypeId,@TimeCode,@TimeName");
            strSql.Append(")");
            // The identity query in the same batch makes the scalar the Id produced by this
            // insert.
            strSql.Append(";select SCOPE_IDENTITY() as InsertId");
			// Four parameters bound by position, so they must stay in the order LanguageId,
			// TypeId, TimeCode, TimeName used in VALUES.
			OleDbParameter[] parameters = {
					new OleDbParameter("@LanguageId", OleDbType.SmallInt,2),
					new OleDbParameter("@TypeId", OleDbType.SmallInt,2),
					new OleDbParameter("@TimeCode", OleDbType.VarChar,50),
					new OleDbParameter("@TimeName", OleDbType.VarChar,50)};
			parameters[0].Value = model.LanguageId;
			parameters[1].Value = model.TypeId;
			parameters[2].Value = model.TimeCode;
			parameters[3].Value = model.TimeName;

            object obj = ExecuteScalar(sqlConn, strSql.ToString(), DB.ReadAndWrite, parameters);
            // A null scalar returns 0; otherwise its text is parsed, so a new Id of 7 returns 7.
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
        /// Inserts the same four columns as Add without fetching the Id; true only when a row was
        /// written.
        /// </summary>
        public virtual bool AddNoReturn(string sqlConn, ModTimeType model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into TimeType (");
            strSql.Append("[LanguageId],[TypeId],[TimeCode],[TimeName]");
            strSql.Append(")");
            strSql.Append("values(");
            strSql.Append("@LanguageId,@TypeId,@TimeCode,@TimeName");
            strSql.Append(")");
			OleDbParameter[] parameters = {
					new OleDbParameter("@LanguageId", OleDbType.SmallInt,2),
					new OleDbParameter("@TypeId", OleDbType.SmallInt,2),
					new OleDbParameter("@TimeCode", OleDbType.VarChar,50),
					new OleDbParameter("@TimeName", OleDbType.VarChar,50)};
			parameters[0].Value = model.LanguageId;
			parameters[1].Value = model.TypeId;
			parameters[2].Value = model.TimeCode;
			parameters[3].Value = model.TimeName;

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
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string sqlConn, ModTimeType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update TimeType set ");
            // Each if (true) always appends, so all four columns are overwritten; TimeName is last
            // and has no trailing comma, so adding a column after it needs one.
            if (true)
            {
                strSql.Append("[LanguageId] = @LanguageId ,");
            }
            if (true)
            {
                strSql.Append("[TypeId] = @TypeId ,");
            }
            if (true)
            {
                strSql.Append("[TimeCode] = @TimeCode ,");
            }
            if (true)
            {
                strSql.Append("[TimeName] = @TimeName ");
            }
			strSql.Append(" where [Id]=@Id");
			// Five parameters: the four SET values in order, then @Id for the WHERE clause,
			// matching positional binding.
			OleDbParameter[] parameters = {
					new OleDbParameter("@LanguageId", OleDbType.SmallInt,2),
					new OleDbParameter("@TypeId", OleDbType.SmallInt,2),
					new OleDbParameter("@TimeCode", OleDbType.VarChar,50),
					new OleDbParameter("@TimeName", OleDbType.VarChar,50),
					new OleDbParameter("@Id", OleDbType.Integer,4)};
			parameters[0].Value = model.LanguageId;
			parameters[1].Value = model.TypeId;
			parameters[2].Value = model.TimeCode;
			parameters[3].Value = model.TimeName;
			parameters[4].Value = model.Id;

            // Returns false when no row has model.Id, since the update then affects zero rows.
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

        /// <summary>
		/// 更新一条数据的Bool字段
		/// </summary>
		public bool UpdateBitField(string sqlConn, string fieldName, bool setValue, int id)
		{
			// fieldName is formatted into the statement, so it must be a single word with optional
			// brackets; "[Flag]" runs, "Flag = 1" returns false before any SQL is sent.
			if (string.IsNullOrEmpty(fieldName) || !Regex.IsMatch(fieldName, @"^\[?\w+\]?$"))
			{
				return false;
			}
			StringBuilder strSql=new StringBuilder();
			strSql.AppendFormat("update TimeType set {0} = @SetValue where [Id]=@Id", fieldName);
			OleDbParameter[] parameters = {
					new OleDbParameter("@SetValue", OleDbType.Integer,1),
					new OleDbParameter("@Id", OleDbType.Integer,4)};
			parameters[0].Value = setValue;
			parameters[1].Value = id;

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

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(string sqlConn, int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from TimeType");
			strSql.Append(" where [Id]=@Id");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)};
			parameters[0].Value = id;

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


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual ModTimeType GetModel(string sqlConn, int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from TimeType");
			strSql.Append(" where [Id]=@Id");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)			};
			parameters[0].Value = id;

			ModTimeType model = null;
			// The reader is closed by the using block on every path; only the first row is mapped,
			// and model stays null if the Id is absent.
			using (OleDbDataReader dr = ExecuteReader(sqlConn, strSql.ToString(), parameters))
			{

				if (dr.Read())
				{
					model=new ModTimeType();
					// Numeric columns are parsed from text only when not NULL, e.g. a TypeId of 4
					// becomes "4" and then 4.
					if(dr["Id"]!=DBNull.Value)
					{
						model.Id=int.Parse(dr["Id"].ToString());
					}
					if(dr["LanguageId"]!=DBNull.Value)
					{
						model.LanguageId=short.Parse(dr["LanguageId"].ToString());
					}
					if(dr["TypeId"]!=DBNull.Value)
					{
						model.TypeId=short.Parse(dr["TypeId"].ToString());
					}
					// TimeCode and TimeName have no NULL check, so a NULL column gives DBNull's
					// text form rather than null.
					model.TimeCode=dr["TimeCode"].ToString();
					model.TimeName=dr["TimeName"].ToString();
				}
				dr.Close();
				return model;
			}
		}

		/// <summary>
		/// 获得查询列表
		/// </summary>
		public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
		{
			string strTop = "";
            // A negative top becomes 0, and 0 adds no TOP clause, returning every matching row.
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
			// where and orderby are taken as SQL fragments and only get their keywords when
			// non-empty.
			if (!String.IsNullOrEmpty(where))
			{
				where = " where " + where;
			}
            if (!String.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }

			StringBuilder strSql = new StringBuilder();
            // Example: top 3, col "TimeCode", where "LanguageId=1", orderby "TimeCode" gives
            // "select  top 3 TimeCode from TimeType  where LanguageId=1  order by TimeCode".
            strSql.AppendFormat("select {3} {0} from TimeType {1} {2}",
                col, where, orderby, strTop);
			DataTable dataTable;
			dataTable = ExecuteDataset(sqlConn, strSql.ToString()).Tables[0];
			return dataTable;
		}

		#endregion  BasicMethod
	}
}
