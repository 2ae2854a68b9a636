/*
 * Gives SQL Server data access, via OleDb, to the CommPortNoType table: inserting with or without
 * returning the new Id, updating a row by Id, setting one bit column, deleting, loading one row
 * into a ModCommPortNoType, and listing rows. Each method builds its SQL text, fills an
 * OleDbParameter array from its arguments, and runs it through the HisCfgBase helpers
 * (ExecuteScalar, ExecuteNonQuery, ExecuteReader, ExecuteDataset) on the connection string the
 * caller passes. Methods that write pass DB.ReadAndWrite; the two read methods do not.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.OleDb;

using Dal.HisCfg;
using Model.DB.HisCfg;
namespace Dal.Base.HisCfg
{
	/// <summary>
	/// 数据访问类:CommPortNoType
	/// </summary>
	public abstract class DalCommPortNoType : HisCfgBase
	{
		#region 构造函数
		public DalCommPortNoType(){}
		/// <summary>
		/// Hands the connection type to HisCfgBase, which the Execute helpers then use.
		/// </summary>
		public DalCommPortNoType(ESqlConnType eSqlConnType) : base(eSqlConnType) { }
		#endregion  成员方法
		/// <summary>
		/// 继承类需要重写添加方法
		/// </summary>
		/// <returns></returns>
		public static Dal.HisCfg.DalCommPortNoType Instance()
		{
			// The class is abstract, so Instance builds the Dal.HisCfg.DalCommPortNoType class
			// instead.
			return new Dal.HisCfg.DalCommPortNoType();
		}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual int Add(string sqlConn,Model.DB.HisCfg.ModCommPortNoType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into CommPortNoType (");
            strSql.Append( " [LanguageId],[TypeId],[CommPortNoName])"); 
			strSql.Append( "values (");
            // SCOPE_IDENTITY() returns the identity value made by this insert's scope, so the
            // scalar result is the new row's Id.
            strSql.Append("@LanguageId,@TypeId,@CommPortNoName);select SCOPE_IDENTITY() as InsertId");
            // OleDb binds parameters by position, not by name, so the array order must match the
            // order of the placeholders in the SQL.
            OleDbParameter[] cmdParameters = new OleDbParameter[3];
			cmdParameters[0] = new OleDbParameter("@LanguageId", OleDbType.Integer,4);
			cmdParameters[1] = new OleDbParameter("@TypeId", OleDbType.Integer,4);
			cmdParameters[2] = new OleDbParameter("@CommPortNoName", OleDbType.VarChar,100);
            
            cmdParameters[0].Value = model.LanguageId;
            cmdParameters[1].Value = model.TypeId;
            cmdParameters[2].Value = model.CommPortNoName;
			
			// ExecuteScalar returns null when no row comes back, which is mapped to 0 below.
			object obj = this.ExecuteScalar(sqlConn,strSql.ToString(),DB.ReadAndWrite,cmdParameters);
			if (obj == null)
			{
				return 0;
			}
			else
			{
				// The identity comes back as a decimal, so it goes through ToString and int.Parse;
				// for example, 42 becomes "42" and then the int 42.
				return int.Parse(obj.ToString());
			}
		}
        /// <summary>
		/// 增加一条数据,新增主键不是自增列，无需添加主键
		/// </summary>
		public virtual bool  AddNoReturn(string sqlConn,Model.DB.HisCfg.ModCommPortNoType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into CommPortNoType (");
            strSql.Append( " [LanguageId],[TypeId],[CommPortNoName])"); 
			strSql.Append( "values (");
            strSql.Append("@LanguageId,@TypeId,@CommPortNoName)");
            OleDbParameter[] cmdParameters = new OleDbParameter[3];
			cmdParameters[0] = new OleDbParameter("@LanguageId", OleDbType.Integer,4);
			cmdParameters[1] = new OleDbParameter("@TypeId", OleDbType.Integer,4);
			cmdParameters[2] = new OleDbParameter("@CommPortNoName", OleDbType.VarChar,100);
            
            cmdParameters[0].Value = model.LanguageId;
            cmdParameters[1].Value = model.TypeId;
            cmdParameters[2].Value = model.CommPortNoName;
			
			// Returns true only if at least one row was inserted.
			int rows= this.ExecuteNonQuery(sqlConn,strSql.ToString(),DB.ReadAndWrite,cmdParameters);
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
		public virtual bool Update(string sqlConn,Model.DB.HisCfg.ModCommPortNoType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update CommPortNoType set ");
			strSql.Append("[LanguageId] = @LanguageId ,"); 
			strSql.Append("[TypeId] = @TypeId ,"); 
			strSql.Append("[CommPortNoName] = @CommPortNoName "); 
			// model.Id picks the row to update; if no row has that Id, rows is 0 and the method
			// returns false.
			strSql.Append(" where [Id]=@Id");
            OleDbParameter[] cmdParameters = new OleDbParameter[4];
			cmdParameters[0] = new OleDbParameter("@LanguageId", OleDbType.Integer,4);
			cmdParameters[1] = new OleDbParameter("@TypeId", OleDbType.Integer,4);
			cmdParameters[2] = new OleDbParameter("@CommPortNoName", OleDbType.VarChar,100);
			cmdParameters[3] = new OleDbParameter("@Id", OleDbType.Integer,4);
            
            cmdParameters[0].Value = model.LanguageId;
            cmdParameters[1].Value = model.TypeId;
            cmdParameters[2].Value = model.CommPortNoName;
            cmdParameters[3].Value = model.Id;

			int rows= this.ExecuteNonQuery(sqlConn,strSql.ToString(),DB.ReadAndWrite,cmdParameters);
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
		/// 更新Bit类型字段
		/// </summary>
		/// <returns></returns>
		public bool UpdateBitField(string sqlConn,string fieldName,bool setValue,int id)
		{
			// Column names cannot be sent as parameters, so the name is checked instead: only word
			// characters with optional brackets, such as "IsUsed" or "[IsUsed]", get through, and
			// null is rejected without touching the database.
			if (fieldName == null || !Regex.IsMatch(fieldName, @"^\[?\w+\]?$"))
			{
				return false;
			}
			StringBuilder strSql=new StringBuilder();
			// The checked field name is put directly into the statement text.
			strSql.Append(string.Format("update CommPortNoType set {0} = @SetValue where [Id]=@Id",fieldName));
            OleDbParameter[] cmdParameters = new OleDbParameter[2];
			cmdParameters[0] = new OleDbParameter("@SetValue", OleDbType.Integer,1);
			cmdParameters[1] = new OleDbParameter("@Id", OleDbType.Integer,4);
            
            cmdParameters[0].Value = setValue;
            cmdParameters[1].Value = id;
            
             int rows= this.ExecuteNonQuery(sqlConn,strSql.ToString(),DB.ReadAndWrite,cmdParameters);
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
		public virtual bool Delete(string sqlConn,int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from CommPortNoType where [Id]=@Id");
            OleDbParameter[] cmdParameters = new OleDbParameter[1];
			cmdParameters[0] = new OleDbParameter("@Id",OleDbType.Integer);			
			cmdParameters[0].Value = id;
            
            int rows= this.ExecuteNonQuery(sqlConn,strSql.ToString(),DB.ReadAndWrite,cmdParameters);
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
		public virtual Model.DB.HisCfg.ModCommPortNoType GetModel(string sqlConn,int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from CommPortNoType where [Id]=@Id");
            OleDbParameter[] cmdParameters = new OleDbParameter[1];
			cmdParameters[0] = new OleDbParameter("@Id",OleDbType.Integer);			
			cmdParameters[0].Value = id;
			
			
			// Uses ExecuteReader without a DB access mode, unlike the write methods.
			using(OleDbDataReader  dr = this.ExecuteReader(sqlConn,strSql.ToString(),cmdParameters))
			{
				ModCommPortNoType model=null;
				// Only the first matching row is read; if no row matches, the method returns null.
				if (dr.Read())
				{
					
					model=new ModCommPortNoType();
					if(dr["Id"] != DBNull.Value)
					{
						model.Id=int.Parse(dr["Id"].ToString());
					}
					if(dr["LanguageId"] != DBNull.Value)
					{
						model.LanguageId=int.Parse(dr["LanguageId"].ToString());
					}
					if(dr["TypeId"] != DBNull.Value)
					{
						model.TypeId=int.Parse(dr["TypeId"].ToString());
					}
					// For a NULL column, DBNull.ToString() gives an empty string, so
					// CommPortNoName is never null here.
					model.CommPortNoName=dr["CommPortNoName"].ToString();
				}
				dr.Close();
				
				return model;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public  DataTable GetSelectList(string sqlConn,int top, string col ,string where, string orderby)
		{
			string strTop = "";
			// A negative top is treated as 0, and 0 means no TOP clause, so all matching rows are
			// returned.
			if(top < 0){top = 0;}
			if(top > 0){strTop = " top " + top.ToString();}
			if(string.IsNullOrEmpty(col)){col=" * ";}
			// where and orderby are raw SQL fragments put into the statement as written; only the
			// keyword is added in front.
			if(!string.IsNullOrEmpty(where)){where = " where " + where;}
			if(!string.IsNullOrEmpty(orderby)){orderby = " order by " + orderby;}

			// {3} puts TOP before the columns; for example, top=5, col="Id", where="TypeId=1"
			// gives "select  top 5 Id from CommPortNoType  where TypeId=1 ".
			string strSql = string.Format("select {3} {0} from CommPortNoType {1} {2}",col,where,orderby,strTop);
			// Only the first result set of the DataSet is returned.
			DataTable table = this.ExecuteDataset(sqlConn,strSql).Tables[0];
			return table;
		}
		#endregion  BasicMethod
		#region  ExtensionMethod
		#endregion  ExtensionMethod
	}
}
