/*
 * Persists ModLanguage objects in the Language table via the HisCfgBase execution helpers. Writes
 * bind Language and IsUsed positionally, plus Id for updates, and call ExecuteScalar or
 * ExecuteNonQuery with DB.ReadAndWrite. Reads either load one row by Id into a ModLanguage or
 * return a DataTable from a SELECT built out of optional TOP, column, filter and sort fragments.
 * Every method works only from its arguments.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.OleDb;
using Dal.Base.HisCfg;
using Model.DB.HisCfg;
using Model.DB;

namespace Dal.Base.HisCfg
{
	/// <summary>
	/// Abstract base; Instance builds the Dal.HisCfg class of the same name for callers.
	/// </summary>
	public abstract class DalLanguage : HisCfgBase
	{
		#region 构造函数(必须要有一个）
		/// <summary>
		/// Uses the HisCfgBase default constructor.
		/// </summary>
		public DalLanguage( ) : base()
        {
        }
		
		/// <summary>
		/// Passes the connection type through to HisCfgBase.
		/// </summary>
		public DalLanguage( ESqlConnType eSqlConnType ) : base( eSqlConnType )
        {
        }

		/// <summary>
		/// 获取实例的静态方法
		/// </summary>
		/// <returns></returns>
		public static Dal.HisCfg.DalLanguage Instance()
		{
			// A new object per call; nothing is cached.
			return new Dal.HisCfg.DalLanguage();
		}
		#endregion

		/// <summary>
		/// 增加函数－返回插入的ID
		/// </summary>
		/// <param name="sqlConn"></param>
		/// <param name="model"></param>
		/// <returns></returns>
		public virtual int Add(string sqlConn, ModLanguage model)
		{
			//插入语句
       		const string sqlStr = "insert into Language ([Language],[IsUsed])values(@Language,@IsUsed);select SCOPE_IDENTITY() as InsertId";
			// The parameter order, @Language then @IsUsed, must track the SQL text, because OleDb
			// binds by position. IsUsed is SmallInt to match short.Parse in GetModel.
			OleDbParameter[] parameterArray = new OleDbParameter[]
            {
                new OleDbParameter("@Language",OleDbType.VarChar,50),
                new OleDbParameter("@IsUsed",OleDbType.SmallInt,2)
            };
			parameterArray[0].Value = model.Language;
			parameterArray[1].Value = model.IsUsed;
			// SCOPE_IDENTITY() after the insert returns the Id generated by this statement batch.
			object insertID = ExecuteScalar( sqlConn, sqlStr, DB.ReadAndWrite, parameterArray );
            // A null result maps to 0 instead of throwing.
            if (insertID == null)
            {
                return 0;
            }
            else
            {
                // For example, a returned identity 3 prints "3" and parses to 3.
                return int.Parse(insertID.ToString());
            }
		}

		/// <summary>
		/// 增加函数－没有返回值
		/// </summary>
		/// <param name="sqlConn"></param>
		/// <param name="model"></param>
		/// <returns></returns>
		public virtual bool AddNoReturn(string sqlConn,ModLanguage model)
		{
			//插入语句
       		const string sqlStr = "insert into Language ([Language],[IsUsed])values(@Language,@IsUsed)";
			OleDbParameter[] parameterArray = new OleDbParameter[]
            {
                new OleDbParameter("@Language",OleDbType.VarChar,50),
                new OleDbParameter("@IsUsed",OleDbType.SmallInt,2)
            };
			parameterArray[0].Value = model.Language;
			parameterArray[1].Value = model.IsUsed;
			// True only when the insert affected at least one row.
			if ( ExecuteNonQuery( sqlConn, sqlStr, DB.ReadAndWrite, parameterArray ) > 0 )
            {
                return true;
            }
            else
            {
                return false;
            }
		}
		
		/// <summary>
		/// 更新函数
		/// </summary>
		/// <param name="sqlConn"></param>
		/// <param name="model"></param>
		/// <returns></returns>
		public virtual bool Update( string sqlConn, ModLanguage model )
		{
			//更新语句
			const string sqlStr = "update Language set [Language] = @Language ,[IsUsed] = @IsUsed  where [Id]=@Id";
			// @Id is third because it is the WHERE placeholder, after the two SET values.
			OleDbParameter[] parameterArray = new OleDbParameter[]
            {
                new OleDbParameter("@Language",OleDbType.VarChar,50),
                new OleDbParameter("@IsUsed",OleDbType.SmallInt,2),
                new OleDbParameter("@Id",OleDbType.Integer,4)
            };
			parameterArray[0].Value = model.Language;
			parameterArray[1].Value = model.IsUsed;
			parameterArray[2].Value = model.Id;
			// Returns false when model.Id names no row.
			if ( ExecuteNonQuery( sqlConn, sqlStr, DB.ReadAndWrite, parameterArray ) > 0 )
            {
                return true;
            }
            else
            {
                return false;
            }
		}
		
		/// <summary>
		/// Update bit type field
		/// </summary>
		/// <param name="sqlConn">连接参数</param> 
		/// <param name="fieldName">字段名称</param> 
		/// <param name="setValue">要设置的Value</param> 
		/// <param name="id">被修改的ID</param> 
		/// <returns></returns>
		public bool UpdateBitField( string sqlConn, string fieldName,bool setValue, int id )
		{
			// Rejects null, empty and multi-token names; for example, "IsUsed" passes, while
			// "IsUsed=0 --" returns false with no query run.
			if ( fieldName == null || !Regex.IsMatch( fieldName, @"^\[?\w+\]?$" ) )
				return false;
			//更新语句
			string sqlStr = string.Format("update Language set {0} = @SetValue where [Id]=@Id", fieldName);
			// Only the column name is formatted into the SQL; the value and the Id stay bound in
			// text order.
			OleDbParameter[] parameterArray = new OleDbParameter[]
			{
				new OleDbParameter("@SetValue",OleDbType.Integer,1),
				new OleDbParameter("@Id",OleDbType.Integer,4)
			};
			parameterArray[0].Value = setValue;
			parameterArray[1].Value = id;
			if ( ExecuteNonQuery( sqlConn, sqlStr, DB.ReadAndWrite, parameterArray ) > 0 )
				return true;
			return false;
		}
		
		/// <summary>
		/// 删除函数
		/// </summary>
		/// <param name="sqlConn"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		public virtual bool Delete( string sqlConn,int id )
		{
			//Delete语句
			const string sqlStr = "delete from Language where [Id]=@Id";
			// False means no row had this Id.
			OleDbParameter[] parameterArray = new OleDbParameter[]
            {
                new OleDbParameter("@Id",OleDbType.Integer)
            };
			parameterArray[0].Value = id;
			if ( ExecuteNonQuery( sqlConn, sqlStr, DB.ReadAndWrite, parameterArray ) > 0 )
                return true;
            else
                return false;
		}
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		/// <param name="sqlConn"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		public virtual Model.DB.HisCfg.ModLanguage GetModel( string sqlConn,int id )
		{
		    //查询语句
            const string sqlQuery = "select * from Language where [Id]=@Id";
            OleDbParameter[] parameterArray = new OleDbParameter[]
            {
                new OleDbParameter("@Id",OleDbType.Integer)
            };
            parameterArray[0].Value = id;
            // The using disposes the reader even when parsing throws; Close runs only on success.
            using (OleDbDataReader reader = ExecuteReader( sqlConn, sqlQuery, parameterArray))
            {
                ModLanguage model = null;
                // No matching row leaves the result null.
                if (reader.Read())
                {
                    model = new ModLanguage();

                    if ( reader["Id"] != System.DBNull.Value )
                    {
                        model.Id = int.Parse(reader["Id"].ToString());
                    }
                    // A NULL Language becomes "" because DBNull.ToString() returns an empty
                    // string.
                    model.Language = reader["Language"].ToString();
                    if ( reader["IsUsed"] != System.DBNull.Value )
                    {
                        // IsUsed is parsed as short, so stored text outside the short range
                        // throws.
                        model.IsUsed = short.Parse(reader["IsUsed"].ToString());
                    }

                }
                reader.Close();
				return model;
            }
		}
		
		/// <summary>
		/// 得到数据
		/// </summary>
		/// <param name="sqlConn">Sql连接参数</param>
		/// <param name="top">0:获取所有; >0:获取指定的数目</param>
		/// <param name="col">选择的项,空或null表示所有项：*</param>
		/// <param name="where">选择的条件(不用加where字符,为空表示没条件)</param>
		/// <param name="orderby">排序的字段 (不用加orderby字符，为空表示不排序)</param>
		/// <returns></returns>
		public DataTable GetSelectList( string sqlConn,int top, string col, string where, string orderby )
		{
					
			//定义一个查询的sql语句
			string sqlQuery="";
			
			// Negative top is clamped to 0, meaning no TOP clause.
			if ( top < 0 )
			{
				top=0;
			}
			if ( top > 0 )
			{
				sqlQuery=" top " + top.ToString();
			}	
			
			//判断选择项col是为空或“”
			if ( string.IsNullOrEmpty( col ) )
			{
				// No column list means "*".
				col="*";
			}
						//判断where是不是为空或“”
			if ( string.IsNullOrEmpty( where ) )
			{
				//如果是空就不用where
			}
			else
			{
				where=" where " + where;
			}
			//判断orderby是为空或“”
			if ( string.IsNullOrEmpty( orderby ) )
			{
				//如果为空不进行排序
			}
			else
			{
				// Caller fragments are inserted unchanged after "where" and "order by".
				orderby=" order by " + orderby;
			}
			
		      // Example: top=1, col=null, where="IsUsed=1", orderby=null gives "select  top 1 *
		      // from Language  where IsUsed=1 ", which returns one used language.
		      sqlQuery = string.Format("select {3} {0} from Language {1} {2}", col, where, orderby, sqlQuery);
			
			// Returns the first table of the DataSet.
			DataTable t = ExecuteDataset( sqlConn, sqlQuery ).Tables[0];
			
			return t;
		}
	}
}
