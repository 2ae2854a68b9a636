/*
 * Reads and writes rows of the StopBitType table (LanguageId, TypeId, StopBitName, keyed by Id)
 * through the command helpers of HisCfgBase. Methods build SQL text, bind values through an
 * OleDbParameter array in placeholder order and pass the sqlConn string to ExecuteScalar,
 * ExecuteNonQuery, ExecuteReader or ExecuteDataset. StopBitName is bound with a length of 100,
 * twice that of the name columns in the sibling tables. No state is kept between calls, inserts
 * can return the new Id, and reads return null or an empty table when nothing matches.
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
	public abstract class DalStopBitType : HisCfgBase
	{
        public DalStopBitType()
        {
            ;
        }

        public DalStopBitType(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
            ;
        }
        /// <summary>
        /// Returns a new Dal.HisCfg.DalStopBitType each call, since this abstract class cannot be
        /// instantiated itself.
        /// </summary>
        public static Dal.HisCfg.DalStopBitType Instance()
        {
            return new Dal.HisCfg.DalStopBitType();
        }
	
		#region  BasicMethod
        public virtual int Add(string sqlConn, ModStopBitType model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into StopBitType (");
            strSql.Append("[LanguageId],[TypeId],[StopBitName]");
            strSql.Append(")");
            strSql.Append("values(");
            strSql.Append("@LanguageId,@TypeId,@StopBitName");
            strSql.Append(")");
            // Appending the identity query makes ExecuteScalar return the Id that this insert
            // created.
            strSql.Append(";select SCOPE_IDENTITY() as InsertId");
			// Positional binding means this array must list LanguageId, TypeId and StopBitName in
			// the same order as the VALUES list.
			OleDbParameter[] parameters = {
					new OleDbParameter("@LanguageId", OleDbType.SmallInt,2),
					new OleDbParameter("@TypeId", OleDbType.SmallInt,2),
					new OleDbParameter("@StopBitName", OleDbType.VarChar,100)};
			parameters[0].Value = model.LanguageId;
			parameters[1].Value = model.TypeId;
			parameters[2].Value = model.StopBitName;

            object obj = ExecuteScalar(sqlConn, strSql.ToString(), DB.ReadAndWrite, parameters);
            // A null scalar gives 0; other values are parsed from their text form into an int.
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
        /// Same insert without the identity query; true when at least one row was added.
        /// </summary>
        public virtual bool AddNoReturn(string sqlConn, ModStopBitType model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into StopBitType (");
            strSql.Append("[LanguageId],[TypeId],[StopBitName]");
            strSql.Append(")");
            strSql.Append("values(");
            strSql.Append("@LanguageId,@TypeId,@StopBitName");
            strSql.Append(")");
			OleDbParameter[] parameters = {
					new OleDbParameter("@LanguageId", OleDbType.SmallInt,2),
					new OleDbParameter("@TypeId", OleDbType.SmallInt,2),
					new OleDbParameter("@StopBitName", OleDbType.VarChar,100)};
			parameters[0].Value = model.LanguageId;
			parameters[1].Value = model.TypeId;
			parameters[2].Value = model.StopBitName;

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
		public virtual bool Update(string sqlConn, ModStopBitType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update StopBitType set ");
            // All three if (true) blocks always append, so every column is rewritten; the last SET
            // item ends without a comma.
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
                strSql.Append("[StopBitName] = @StopBitName ");
            }
			strSql.Append(" where [Id]=@Id");
			// Ordered as the SET columns and then @Id, the single WHERE parameter.
			OleDbParameter[] parameters = {
					new OleDbParameter("@LanguageId", OleDbType.SmallInt,2),
					new OleDbParameter("@TypeId", OleDbType.SmallInt,2),
					new OleDbParameter("@StopBitName", OleDbType.VarChar,100),
					new OleDbParameter("@Id", OleDbType.Integer,4)};
			parameters[0].Value = model.LanguageId;
			parameters[1].Value = model.TypeId;
			parameters[2].Value = model.StopBitName;
			parameters[3].Value = model.Id;

            // False means no row carried model.Id, so nothing was changed.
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
			// The column name is inserted into the SQL text, so it must match one word optionally
			// in brackets; a name like "a;b" returns false without a database call.
			if (string.IsNullOrEmpty(fieldName) || !Regex.IsMatch(fieldName, @"^\[?\w+\]?$"))
			{
				return false;
			}
			StringBuilder strSql=new StringBuilder();
			strSql.AppendFormat("update StopBitType set {0} = @SetValue where [Id]=@Id", fieldName);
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
			strSql.Append("delete from StopBitType");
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
		public virtual ModStopBitType GetModel(string sqlConn, int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from StopBitType");
			strSql.Append(" where [Id]=@Id");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)			};
			parameters[0].Value = id;

			ModStopBitType model = null;
			// The using block closes the reader on any exit; only the first row is read, and a
			// missing Id leaves model null.
			using (OleDbDataReader dr = ExecuteReader(sqlConn, strSql.ToString(), parameters))
			{

				if (dr.Read())
				{
					model=new ModStopBitType();
					// Each numeric column is parsed from text only when not NULL, e.g. a
					// LanguageId of 1 becomes "1" and then 1; otherwise the model default stays.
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
					// StopBitName is copied without a NULL check, giving DBNull's text form for a
					// NULL column.
					model.StopBitName=dr["StopBitName"].ToString();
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
            // Negative top is forced to 0, and 0 adds no TOP clause, so the query is unlimited.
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
			// Non-empty where and orderby are used as raw SQL fragments with their keywords added
			// in front.
			if (!String.IsNullOrEmpty(where))
			{
				where = " where " + where;
			}
            if (!String.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }

			StringBuilder strSql = new StringBuilder();
            // Example: top 5, col null, where "LanguageId=2", orderby null gives "select  top 5 *
            // from StopBitType  where LanguageId=2 ".
            strSql.AppendFormat("select {3} {0} from StopBitType {1} {2}",
                col, where, orderby, strTop);
			DataTable dataTable;
			dataTable = ExecuteDataset(sqlConn, strSql.ToString()).Tables[0];
			return dataTable;
		}

		#endregion  BasicMethod
	}
}
