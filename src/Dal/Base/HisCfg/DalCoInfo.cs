/*
 * Builds and runs SQL against the CoInfo table, moving ModCoInfo values in and out through the
 * execute helpers inherited from HisCfgBase. The class has no fields of its own, and every method
 * takes the connection string as its first argument, so the methods do not depend on each other or
 * on call order. Add, AddNoReturn, Update, UpdateBitField and Delete run through DB.ReadAndWrite
 * and report success from the affected-row count or the new identity. GetModel maps one reader row
 * onto a new model. GetSelectList returns a DataTable built from clauses the caller supplies.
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
	/// 数据访问类:CoInfo
	/// </summary>
	public abstract class DalCoInfo:HisCfgBase
	{
		#region 构造函数
		/// <summary>
		/// Leaves the connection type at whatever HisCfgBase's parameterless constructor sets.
		/// </summary>
		public DalCoInfo(){}
		/// <summary>
		/// Hands the chosen ESqlConnType to HisCfgBase unchanged.
		/// </summary>
		public DalCoInfo(ESqlConnType eSqlConnType) : base(eSqlConnType) { }
		#endregion  成员方法
		/// <summary>
		/// 继承类需要重写添加方法
		/// </summary>
		/// <returns></returns>
		public static Dal.HisCfg.DalCoInfo Instance()
		{
			// Each call creates a fresh Dal.HisCfg.DalCoInfo with its parameterless constructor
			// and caches nothing, so a caller that wants to reuse an instance must keep it.
			return new Dal.HisCfg.DalCoInfo();
		}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据,新增主键是自增列，需要加select @@IDENTITY
		/// </summary>
		public virtual int Add(string sqlConn,Model.DB.HisCfg.ModCoInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into CoInfo (");
            strSql.Append( " [LanguageId],[SoftName],[Copyright],[Version],[Notice],[AlarmInfo],[CoName],[AboutName],[CoNet],[LoadImage])"); 
			strSql.Append( "values (");
            strSql.Append("@LanguageId,@SoftName,@Copyright,@Version,@Notice,@AlarmInfo,@CoName,@AboutName,@CoNet,@LoadImage)");
            // The SCOPE_IDENTITY select runs in the same batch as the insert, so the scalar read
            // back is the Id this insert created in this scope, not one made elsewhere.
            strSql.Append(";select SCOPE_IDENTITY() as InsertId");
            // OleDb binds parameters by position, not by name, so this array must follow the order
            // of the @ placeholders in the SQL above. A new column has to go in at the same index
            // in the column list, the values list and here.
            OleDbParameter[] cmdParameters = new OleDbParameter[10];
           cmdParameters[0] = new OleDbParameter("@LanguageId",OleDbType.SmallInt,2);
           cmdParameters[1] = new OleDbParameter("@SoftName",OleDbType.VarChar,100);
           cmdParameters[2] = new OleDbParameter("@Copyright",OleDbType.VarChar,100);
           cmdParameters[3] = new OleDbParameter("@Version",OleDbType.VarChar,50);
           cmdParameters[4] = new OleDbParameter("@Notice",OleDbType.VarChar,150);
           cmdParameters[5] = new OleDbParameter("@AlarmInfo",OleDbType.VarChar,150);
           cmdParameters[6] = new OleDbParameter("@CoName",OleDbType.VarChar,100);
           cmdParameters[7] = new OleDbParameter("@AboutName",OleDbType.VarChar,100);
           cmdParameters[8] = new OleDbParameter("@CoNet",OleDbType.VarChar,100);
           cmdParameters[9] = new OleDbParameter("@LoadImage",OleDbType.VarChar,100);
            
             // Values go in straight from the model with no checks, so length and null handling
             // fall to the provider and the table definition.
             cmdParameters[0].Value = model.LanguageId;
             cmdParameters[1].Value = model.SoftName;
             cmdParameters[2].Value = model.Copyright;
             cmdParameters[3].Value = model.Version;
             cmdParameters[4].Value = model.Notice;
             cmdParameters[5].Value = model.AlarmInfo;
             cmdParameters[6].Value = model.CoName;
             cmdParameters[7].Value = model.AboutName;
             cmdParameters[8].Value = model.CoNet;
             cmdParameters[9].Value = model.LoadImage;
			
			// With the trailing select, the scalar is InsertId. For example, a new identity of 17
			// gives an obj whose text is "17", and int.Parse returns 17.
			object obj = this.ExecuteScalar(sqlConn,strSql.ToString(),DB.ReadAndWrite,cmdParameters);
			if (obj == null)
			{
				// A null result is reported as 0, so callers should read 0 as "no id obtained".
				return 0;
			}
			else
			{
				return int.Parse(obj.ToString());
			}
		}
        /// <summary>
		/// 增加一条数据,新增主键不是自增列，无需添加主键
		/// </summary>
		public virtual bool  AddNoReturn(string sqlConn,Model.DB.HisCfg.ModCoInfo model)
		{
			// Runs the same insert as Add but without the identity select, so only the
			// affected-row count comes back. Use it when the caller does not need the new key.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into CoInfo (");
            strSql.Append( " [LanguageId],[SoftName],[Copyright],[Version],[Notice],[AlarmInfo],[CoName],[AboutName],[CoNet],[LoadImage])"); 
			strSql.Append( "values (");
            strSql.Append("@LanguageId,@SoftName,@Copyright,@Version,@Notice,@AlarmInfo,@CoName,@AboutName,@CoNet,@LoadImage)");
            OleDbParameter[] cmdParameters = new OleDbParameter[10];
           cmdParameters[0] = new OleDbParameter("@LanguageId",OleDbType.SmallInt,2);
           cmdParameters[1] = new OleDbParameter("@SoftName",OleDbType.VarChar,100);
           cmdParameters[2] = new OleDbParameter("@Copyright",OleDbType.VarChar,100);
           cmdParameters[3] = new OleDbParameter("@Version",OleDbType.VarChar,50);
           cmdParameters[4] = new OleDbParameter("@Notice",OleDbType.VarChar,150);
           cmdParameters[5] = new OleDbParameter("@AlarmInfo",OleDbType.VarChar,150);
           cmdParameters[6] = new OleDbParameter("@CoName",OleDbType.VarChar,100);
           cmdParameters[7] = new OleDbParameter("@AboutName",OleDbType.VarChar,100);
           cmdParameters[8] = new OleDbParameter("@CoNet",OleDbType.VarChar,100);
           cmdParameters[9] = new OleDbParameter("@LoadImage",OleDbType.VarChar,100);
            
             cmdParameters[0].Value = model.LanguageId;
             cmdParameters[1].Value = model.SoftName;
             cmdParameters[2].Value = model.Copyright;
             cmdParameters[3].Value = model.Version;
             cmdParameters[4].Value = model.Notice;
             cmdParameters[5].Value = model.AlarmInfo;
             cmdParameters[6].Value = model.CoName;
             cmdParameters[7].Value = model.AboutName;
             cmdParameters[8].Value = model.CoNet;
             cmdParameters[9].Value = model.LoadImage;
			
			// A single-row insert that succeeds gives rows = 1; any count of zero or less maps to
			// false.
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
		public virtual bool Update(string sqlConn,Model.DB.HisCfg.ModCoInfo model)
		{
			// Overwrites all ten data columns of the row whose Id equals model.Id. Every property
			// must therefore hold the intended value, not just the changed ones, so callers
			// usually load the row first, for example with GetModel, and then edit it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update CoInfo set ");
			strSql.Append("[LanguageId] = @LanguageId ,"); 
			strSql.Append("[SoftName] = @SoftName ,"); 
			strSql.Append("[Copyright] = @Copyright ,"); 
			strSql.Append("[Version] = @Version ,"); 
			strSql.Append("[Notice] = @Notice ,"); 
			strSql.Append("[AlarmInfo] = @AlarmInfo ,"); 
			strSql.Append("[CoName] = @CoName ,"); 
			strSql.Append("[AboutName] = @AboutName ,"); 
			strSql.Append("[CoNet] = @CoNet ,"); 
			strSql.Append("[LoadImage] = @LoadImage "); 
			strSql.Append(" where [Id]=@Id");
            OleDbParameter[] cmdParameters = new OleDbParameter[11];
            cmdParameters[0] = new OleDbParameter("@LanguageId",OleDbType.SmallInt,2);
            cmdParameters[1] = new OleDbParameter("@SoftName",OleDbType.VarChar,100);
            cmdParameters[2] = new OleDbParameter("@Copyright",OleDbType.VarChar,100);
            cmdParameters[3] = new OleDbParameter("@Version",OleDbType.VarChar,50);
            cmdParameters[4] = new OleDbParameter("@Notice",OleDbType.VarChar,150);
            cmdParameters[5] = new OleDbParameter("@AlarmInfo",OleDbType.VarChar,150);
            cmdParameters[6] = new OleDbParameter("@CoName",OleDbType.VarChar,100);
            cmdParameters[7] = new OleDbParameter("@AboutName",OleDbType.VarChar,100);
            cmdParameters[8] = new OleDbParameter("@CoNet",OleDbType.VarChar,100);
            cmdParameters[9] = new OleDbParameter("@LoadImage",OleDbType.VarChar,100);
            // @Id comes last in both the SQL and the array, which keeps positional binding aligned
            // with the where clause.
            cmdParameters[10] = new OleDbParameter("@Id",OleDbType.Integer,4);
            
             cmdParameters[0].Value = model.LanguageId;
             cmdParameters[1].Value = model.SoftName;
             cmdParameters[2].Value = model.Copyright;
             cmdParameters[3].Value = model.Version;
             cmdParameters[4].Value = model.Notice;
             cmdParameters[5].Value = model.AlarmInfo;
             cmdParameters[6].Value = model.CoName;
             cmdParameters[7].Value = model.AboutName;
             cmdParameters[8].Value = model.CoNet;
             cmdParameters[9].Value = model.LoadImage;
             cmdParameters[10].Value = model.Id;

			// Returns false when no row has model.Id, so a missing row is reported as false rather
			// than raised as an exception.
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
			// A column name cannot be passed as a parameter, so it is checked first: it must be
			// one word, optionally in square brackets, before it is formatted into the SQL.
			// "IsUsed" and "[IsUsed]" pass; "a b" and "x;y" fail, and the method returns false
			// without calling the database.
			if (fieldName == null || !Regex.IsMatch(fieldName, @"^\[?\w+\]?$"))
			{
				return false;
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append(string.Format("update CoInfo set {0} = @SetValue where [Id]=@Id",fieldName));
            OleDbParameter[] cmdParameters = new OleDbParameter[2];
			cmdParameters[0] = new OleDbParameter("@SetValue", OleDbType.Integer,1);
			cmdParameters[1] = new OleDbParameter("@Id", OleDbType.Integer,4);
            
            cmdParameters[0].Value = setValue;
            cmdParameters[1].Value = id;
            
             // An id that matches no row leaves rows at 0, and the method returns false.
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
			
			// Deletes by primary key only. Returns true when at least one row was removed and
			// false when no row had this id.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from CoInfo where [Id]=@Id");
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
		public virtual Model.DB.HisCfg.ModCoInfo GetModel(string sqlConn,int id)
		{
			
			// Reads at most the first row for the id and returns null when none matches, so
			// callers must check the result before using it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from CoInfo where [Id]=@Id");
            OleDbParameter[] cmdParameters = new OleDbParameter[1];
			cmdParameters[0] = new OleDbParameter("@Id",OleDbType.Integer);			
			cmdParameters[0].Value = id;
			
			
			// The using block disposes the reader even if mapping throws; the explicit Close
			// releases it before the return.
			using(OleDbDataReader  dr = this.ExecuteReader(sqlConn,strSql.ToString(),cmdParameters))
			{
				ModCoInfo model=null;
				if (dr.Read())
				{
					
					model=new ModCoInfo();
					// Numeric columns are parsed through ToString only when they are not DBNull,
					// so a NULL Id or LanguageId keeps the model's default. A LanguageId outside
					// the short range (-32768 to 32767) would make short.Parse throw.
					if(dr["Id"] != DBNull.Value)
					{
						model.Id=int.Parse(dr["Id"].ToString());
					}
					if(dr["LanguageId"] != DBNull.Value)
					{
						model.LanguageId=short.Parse(dr["LanguageId"].ToString());
					}
					// String columns are not checked for DBNull. DBNull.ToString() returns an
					// empty string, so a NULL SoftName loads as "" rather than null.
					model.SoftName=dr["SoftName"].ToString();
					model.Copyright=dr["Copyright"].ToString();
					model.Version=dr["Version"].ToString();
					model.Notice=dr["Notice"].ToString();
					model.AlarmInfo=dr["AlarmInfo"].ToString();
					model.CoName=dr["CoName"].ToString();
					model.AboutName=dr["AboutName"].ToString();
					model.CoNet=dr["CoNet"].ToString();
					model.LoadImage=dr["LoadImage"].ToString();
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
			// A negative top is clamped to 0, and 0 means no TOP clause. col, where and orderby
			// are spliced into the SQL text as given, so the calling code must supply them as
			// valid SQL fragments.
			string strTop = "";
			if(top < 0){top = 0;}
			if(top > 0){strTop = " top " + top.ToString();}
			if(string.IsNullOrEmpty(col)){col=" * ";}
			if(!string.IsNullOrEmpty(where)){where = " where " + where;}
			if(!string.IsNullOrEmpty(orderby)){orderby = " order by " + orderby;}

			// Placeholder {3} holds the TOP text, so it lands right after select and before the
			// column list. For example, top 10, col null, where "LanguageId=1" and orderby "Id
			// desc" give "select  top 10  *  from CoInfo  where LanguageId=1  order by Id desc".
			string strSql = string.Format("select {3} {0} from CoInfo {1} {2}",col,where,orderby,strTop);
			// Only the first table of the returned DataSet is used. For this single select it
			// holds every matching row, or none.
			DataTable table = this.ExecuteDataset(sqlConn,strSql).Tables[0];
			return table;
		}
		#endregion  BasicMethod
		#region  ExtensionMethod
		#endregion  ExtensionMethod
	}
}
