/*
 * Reads and writes rows of the RecVersion table over OleDb through the Execute helpers in
 * HisCfgBase, moving values between ModRecVersion objects and SQL parameters. The write methods
 * build fixed SQL, fill parameters in placeholder order and pass DB.ReadAndWrite; the reads use
 * ExecuteReader or ExecuteDataset. LanguageId is always bound as SmallInt. Update binds Id as
 * SmallInt and GetModel parses it as a short, while Delete, UpdateBitField and GetModel's lookup
 * bind the id as Integer.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;

using Model.DB;
using Model.DB.HisCfg;

namespace Dal.Base.HisCfg
{
	/// <summary>
	/// RecVersion基类
	/// </summary>
	public abstract class DalRecVersion : HisCfgBase
	{
		/// <summary>
		/// RecVersion构造函数
		/// </summary>
		public DalRecVersion()
		{
		}
		/// <summary>
		/// RecVersion构造函数
		/// </summary>
        public DalRecVersion(ESqlConnType eSqlConnType) : base(eSqlConnType) { }

		/// <summary>
		/// 创建RecVersion实例
		/// </summary>
		public static Dal.HisCfg.DalRecVersion Instance()
		{
			// Creates a new object on every call; nothing is cached.
			return new Dal.HisCfg.DalRecVersion();
		}
		
		/// <summary>
		/// 添加
		/// </summary>
		public virtual int Add(string sqlConn,ModRecVersion model)
		{
			// Inserts the row and selects SCOPE_IDENTITY() in the same batch, so the scalar is the
			// [Id] the database assigned to this insert.
			string cmdText = @"insert into RecVersion ([LanguageId],[VersionCode],[VersionName])values(@LanguageId,@VersionCode,@VersionName);select SCOPE_IDENTITY() as InsertId";
			// LanguageId is bound as SmallInt; keep this order in step with the placeholders,
			// since OleDb binds by position.
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@LanguageId", OleDbType.SmallInt, 2),
			new OleDbParameter("@VersionCode", OleDbType.VarChar,50),
			new OleDbParameter("@VersionName", OleDbType.VarChar,100)};
			oleDbParameters[0].Value = model.LanguageId;
			oleDbParameters[1].Value = model.VersionCode;
			oleDbParameters[2].Value = model.VersionName;
            object obj = ExecuteScalar(sqlConn, cmdText, DB.ReadAndWrite, oleDbParameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // The numeric identity is turned into text and parsed, so 3 comes back as 3; a
                // null scalar has already returned 0.
                return int.Parse(obj.ToString());
            }
		}
		
		
		/// <summary>
		/// 添加，无返回值
		/// </summary>
		public virtual bool AddNoReturn(string sqlConn,ModRecVersion model)
		{
			// Same insert without the identity select; returns true when one row was written.
			string cmdText = @"insert into RecVersion ([LanguageId],[VersionCode],[VersionName])values(@LanguageId,@VersionCode,@VersionName)";
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@LanguageId", OleDbType.SmallInt, 2),
			new OleDbParameter("@VersionCode", OleDbType.VarChar,50),
			new OleDbParameter("@VersionName", OleDbType.VarChar,100)};
			oleDbParameters[0].Value = model.LanguageId;
			oleDbParameters[1].Value = model.VersionCode;
			oleDbParameters[2].Value = model.VersionName;
            if (ExecuteNonQuery(sqlConn, cmdText, DB.ReadAndWrite, oleDbParameters) > 0)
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
		public virtual bool Update(string sqlConn,ModRecVersion model)
		{
			// Rewrites LanguageId, VersionCode and VersionName of the row whose [Id] equals
			// model.Id.
			string cmdText = @"update RecVersion set [LanguageId] = @LanguageId ,[VersionCode] = @VersionCode ,[VersionName] = @VersionName  where [Id]=@Id";
			// Here @Id is declared SmallInt, which matches GetModel parsing Id as a short.
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@LanguageId", OleDbType.SmallInt, 2),
			new OleDbParameter("@VersionCode", OleDbType.VarChar,50),
			new OleDbParameter("@VersionName", OleDbType.VarChar,100),
			new OleDbParameter("@Id", OleDbType.SmallInt, 2)};
			oleDbParameters[0].Value = model.LanguageId;
			oleDbParameters[1].Value = model.VersionCode;
			oleDbParameters[2].Value = model.VersionName;
			oleDbParameters[3].Value = model.Id;
            // False when no row has that Id.
            if (ExecuteNonQuery(sqlConn, cmdText, DB.ReadAndWrite, oleDbParameters) > 0)
            {
                return true;
            }
            else
            {
    			return false;
            }
		}
        /// <summary>
        /// 更新一个字段
        /// </summary>
        public bool UpdateBitField(string sqlConn, string fieldName, bool setValue, int id)
        {
            // The field name is formatted into the SQL, so it must be one word of letters, digits
            // or underscores with optional brackets; otherwise the method returns false and runs
            // no query.
            if (string.IsNullOrEmpty(fieldName) || !Regex.IsMatch(fieldName, @"^\[?\w+\]?$"))
            {
                return false;
            }
            // Only the column name is placed into the text; the value and the id remain
            // parameters.
            string cmdText = string.Format("update RecVersion set {0} = @SetValue where [Id]=@Id", fieldName);
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@SetValue", OleDbType.Integer, 1),
			new OleDbParameter("@Id", OleDbType.Integer, 4)};
			oleDbParameters[0].Value = setValue;
			oleDbParameters[1].Value = id;

            if (ExecuteNonQuery(sqlConn, cmdText, DB.ReadAndWrite, oleDbParameters) > 0)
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

			// Deletes by [Id]; returns true when at least one row was removed.
			string cmdText = @"delete from RecVersion where [Id]=@Id";
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@Id", OleDbType.Integer)};
			oleDbParameters[0].Value = id;
            if (ExecuteNonQuery(sqlConn, cmdText, DB.ReadAndWrite, oleDbParameters) > 0)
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
		public virtual ModRecVersion GetModel(string sqlConn, int id)
		{

			// Looks up by [Id]; the using block disposes the reader on every path.
			string cmdText = @"select * from RecVersion where [Id]=@Id";
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@Id", OleDbType.Integer)};
			oleDbParameters[0].Value = id;

			using(OleDbDataReader oleDbDataReader = ExecuteReader(sqlConn, cmdText, oleDbParameters))
			{
				ModRecVersion model=null;
				// Only the first row is mapped, and when no row matches, null is returned.
				if (oleDbDataReader.Read())
				{
					model = new ModRecVersion();
					if(oleDbDataReader["Id"]!= DBNull.Value)
					{
						// Id is parsed as a short here, unlike the int Ids read for RecInfo and
						// RecType, so values beyond the short range make short.Parse throw.
						model.Id=short.Parse(oleDbDataReader["Id"].ToString());
					}
					if(oleDbDataReader["LanguageId"]!= DBNull.Value)
					{
						model.LanguageId=short.Parse(oleDbDataReader["LanguageId"].ToString());
					}
					// Text columns are not checked for DBNull, so a NULL becomes an empty string.
					model.VersionCode=oleDbDataReader["VersionCode"].ToString();
					model.VersionName=oleDbDataReader["VersionName"].ToString();
				}	
				oleDbDataReader.Close();
				return model;
			}
		}

        /// <summary>
        /// 查询
        /// </summary>
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            // Negative top becomes 0 and 0 omits TOP; an empty col becomes *, and where and
            // orderby are raw SQL fragments that get their keywords added in front.
            string strTop = "";
            if (top < 0)
                top = 0;
            if (top > 0)
                strTop = " top " + top.ToString();
            if (string.IsNullOrEmpty(col))
                col = "*";
            if (!string.IsNullOrEmpty(where))
                where = " where " + where;
            if (!string.IsNullOrEmpty(orderby))
                orderby = " order by " + orderby;
			
			// For example, top 0, col null, where "LanguageId=1" and orderby null give "select  *
			// from RecVersion  where LanguageId=1 ", because string.Format writes a null argument
			// as empty.
			string cmdText = string.Format("select {3} {0} from RecVersion {1} {2}",
                                    col,
                                    where,
                                    orderby,
                                    strTop
                                );

            // Only the first table of the DataSet is returned.
            DataTable dt = ExecuteDataset(sqlConn, cmdText).Tables[0];
            return dt;
        }
		
		
	}
}
