/*
 * Reads and writes rows of the RecType table over OleDb through the Execute helpers inherited from
 * HisCfgBase, moving values between ModRecType objects and SQL parameters. The write methods fill
 * a parameter array in placeholder order and pass DB.ReadAndWrite, while GetModel uses
 * ExecuteReader and GetSelectList uses ExecuteDataset. Update, UpdateBitField and Delete match
 * rows on [Id], but GetModel matches on [TypeId], so the same number selects different rows in
 * these methods. No state is kept between calls.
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
	/// RecType基类
	/// </summary>
	public abstract class DalRecType : HisCfgBase
	{
		/// <summary>
		/// RecType构造函数
		/// </summary>
		public DalRecType()
		{
		}
		/// <summary>
		/// RecType构造函数
		/// </summary>
        public DalRecType(ESqlConnType eSqlConnType) : base(eSqlConnType) { }
	
		/// <summary>
		/// 创建RecType实例
		/// </summary>
		public static Dal.HisCfg.DalRecType Instance()
		{
			// Creates a new object on every call; nothing is cached.
			return new Dal.HisCfg.DalRecType();
		}
		
		/// <summary>
		/// 添加
		/// </summary>
		public virtual int Add(string sqlConn,ModRecType model)
		{
			// Inserts the four data columns and selects SCOPE_IDENTITY() in the same batch, so the
			// scalar is this insert's new [Id], which the database assigns.
			string cmdText = @"insert into RecType ([LanguageId],[TypeId],[TypeCode],[TypeName])values(@LanguageId,@TypeId,@TypeCode,@TypeName);select SCOPE_IDENTITY() as InsertId";
			// The order must match the placeholders because OleDb binds by position; @TypeId is
			// declared with size 4 and read back as an int, unlike LanguageId.
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@LanguageId", OleDbType.Integer, 2),
			new OleDbParameter("@TypeId", OleDbType.Integer, 4),
			new OleDbParameter("@TypeCode", OleDbType.VarChar,50),
			new OleDbParameter("@TypeName", OleDbType.VarChar,100)};
			oleDbParameters[0].Value = model.LanguageId;
			oleDbParameters[1].Value = model.TypeId;
			oleDbParameters[2].Value = model.TypeCode;
			oleDbParameters[3].Value = model.TypeName;
            object obj = ExecuteScalar(sqlConn, cmdText, DB.ReadAndWrite, oleDbParameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // The identity arrives as a numeric object, so ToString followed by int.Parse
                // turns 7 into 7; a null scalar has already returned 0 above.
                return int.Parse(obj.ToString());
            }
		}
		
		
		/// <summary>
		/// 添加，无返回值
		/// </summary>
		public virtual bool AddNoReturn(string sqlConn,ModRecType model)
		{
			// Same insert without the identity select; returns true only when a row was written.
			string cmdText = @"insert into RecType ([LanguageId],[TypeId],[TypeCode],[TypeName])values(@LanguageId,@TypeId,@TypeCode,@TypeName)";
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@LanguageId", OleDbType.Integer, 2),
			new OleDbParameter("@TypeId", OleDbType.Integer, 4),
			new OleDbParameter("@TypeCode", OleDbType.VarChar,50),
			new OleDbParameter("@TypeName", OleDbType.VarChar,100)};
			oleDbParameters[0].Value = model.LanguageId;
			oleDbParameters[1].Value = model.TypeId;
			oleDbParameters[2].Value = model.TypeCode;
			oleDbParameters[3].Value = model.TypeName;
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
		public virtual bool Update(string sqlConn,ModRecType model)
		{
			// Rewrites all four data columns of the row whose [Id] equals model.Id, which is bound
			// last, at index 4.
			string cmdText = @"update RecType set [LanguageId] = @LanguageId ,[TypeId] = @TypeId ,[TypeCode] = @TypeCode ,[TypeName] = @TypeName  where [Id]=@Id";
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@LanguageId", OleDbType.Integer, 2),
			new OleDbParameter("@TypeId", OleDbType.Integer, 4),
			new OleDbParameter("@TypeCode", OleDbType.VarChar,50),
			new OleDbParameter("@TypeName", OleDbType.VarChar,100),
			new OleDbParameter("@Id", OleDbType.Integer, 4)};
			oleDbParameters[0].Value = model.LanguageId;
			oleDbParameters[1].Value = model.TypeId;
			oleDbParameters[2].Value = model.TypeCode;
			oleDbParameters[3].Value = model.TypeName;
			oleDbParameters[4].Value = model.Id;
            // Zero rows affected, for example when model.Id is absent, gives false.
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
            // The field name goes into the SQL text, so it must be one word of letters, digits or
            // underscores with optional [ and ]; anything else returns false without a query.
            if (string.IsNullOrEmpty(fieldName) || !Regex.IsMatch(fieldName, @"^\[?\w+\]?$"))
            {
                return false;
            }
            string cmdText = string.Format("update RecType set {0} = @SetValue where [Id]=@Id", fieldName);
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@SetValue", OleDbType.Integer, 1),
			new OleDbParameter("@Id", OleDbType.Integer, 4)};
			// The bool is bound to the Integer-typed @SetValue; only the row with [Id] equal to id
			// is changed.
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

			// Deletes by [Id], not by [TypeId].
			string cmdText = @"delete from RecType where [Id]=@Id";
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@Id", OleDbType.Integer)};
			oleDbParameters[0].Value = id;
            if (ExecuteNonQuery(sqlConn,cmdText, DB.ReadAndWrite, oleDbParameters) > 0)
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
		public virtual ModRecType GetModel(string sqlConn, int id)
		{

			// Matches on [TypeId], not [Id], so the id argument is compared with TypeId; if
			// several rows share that TypeId, only the first one returned is mapped.
			string cmdText = @"select * from RecType where [TypeId]=@Id";
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@Id", OleDbType.Integer)};
			oleDbParameters[0].Value = id;

			using(OleDbDataReader oleDbDataReader = ExecuteReader(sqlConn, cmdText, oleDbParameters))
			{
				ModRecType model=null;
				// When no row matches, model stays null and null is returned.
				if (oleDbDataReader.Read())
				{
					model = new ModRecType();
					if(oleDbDataReader["Id"]!= DBNull.Value)
					{
						model.Id=int.Parse(oleDbDataReader["Id"].ToString());
					}
					if(oleDbDataReader["LanguageId"]!= DBNull.Value)
					{
						model.LanguageId=short.Parse(oleDbDataReader["LanguageId"].ToString());
					}
					if(oleDbDataReader["TypeId"]!= DBNull.Value)
					{
						// TypeId is parsed as an int, while LanguageId is parsed as a short.
						model.TypeId=int.Parse(oleDbDataReader["TypeId"].ToString());
					}
					// Text columns skip the DBNull check, so a NULL becomes an empty string.
					model.TypeCode=oleDbDataReader["TypeCode"].ToString();
					model.TypeName=oleDbDataReader["TypeName"].ToString();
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
            // A top below 0 is clamped to 0, and 0 leaves out TOP. col defaults to *, and where
            // and orderby are raw SQL fragments that get their keywords added in front.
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
			
			// For example, top 5, col "TypeCode", an empty where and orderby "TypeId" give "select
			// top 5 TypeCode from RecType   order by TypeId".
			string cmdText = string.Format("select {3} {0} from RecType {1} {2}",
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
