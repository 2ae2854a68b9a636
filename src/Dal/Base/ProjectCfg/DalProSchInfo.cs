/*
 * Provides the ProSchInfo table access used by the concrete class that Instance() creates:
 * inserts, updates, deletes, loading a single row and ad-hoc list queries. Each method takes a
 * connection string, builds SQL text and an OleDbParameter array, and passes both to the inherited
 * ExecuteScalar, ExecuteNonQuery, ExecuteReader or ExecuteDataset helpers. Write methods report
 * success when more than zero rows are affected, Add returns the new identity, and GetModel maps
 * one row onto a ModProSchInfo. Nothing is kept between calls, so the methods can be called in any
 * order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Model.DB.ProjectCfg;
namespace Dal.Base.ProjectCfg
{
	/// <summary>
	/// 数据访问抽象基础类
	/// </summary>
	public abstract class DalProSchInfo:ProjectCfgBase
	{
		/// <summary>
		/// Both constructors only forward to ProjectCfgBase; the second passes the chosen
		/// ESqlConnType through.
		/// </summary>
		public DalProSchInfo():base()
		{  }
        public DalProSchInfo(ESqlConnType eSqlConnType):base(eSqlConnType)
		{}
		#region  Method
		/// <summary>
		/// 返回当前类对象实例
		/// </summary>
        public static Dal.ProjectCfg.DalProSchInfo Instance()
		{	
				// Every call returns a new object and nothing is cached, so two Instance() results
				// share no state of their own.
				return new Dal.ProjectCfg.DalProSchInfo();
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public  virtual int  Add(string sqlConn,ModProSchInfo model)
		{
			// The trailing select SCOPE_IDENTITY() returns the identity value generated by this
			// insert in the same batch, and that value is the scalar read back below.
			string sqlStr="insert into ProSchInfo ([SchName],[ProjectMainId],[SchTimeTypeId],[BeginTime],[EndTime],[FaceTimeValue],[FaceTimeTypeId],[SchCodeTypeId],[SchCode],[CreateTime],[ModifyTime],[SchState])values(@SchName,@ProjectMainId,@SchTimeTypeId,@BeginTime,@EndTime,@FaceTimeValue,@FaceTimeTypeId,@SchCodeTypeId,@SchCode,@CreateTime,@ModifyTime,@SchState);select SCOPE_IDENTITY() as InsertId";
			// OleDb binds parameters by position, not by name, so this array must stay in the same
			// order as the placeholders in the SQL text; a new column needs its parameter at the
			// matching index.
			OleDbParameter[] parameters={
					new OleDbParameter("@SchName", OleDbType.VarChar,100),
					new OleDbParameter("@ProjectMainId", OleDbType.Integer,4),
					new OleDbParameter("@SchTimeTypeId", OleDbType.SmallInt,2),
					new OleDbParameter("@BeginTime", OleDbType.Date),
					new OleDbParameter("@EndTime", OleDbType.Date),
					new OleDbParameter("@FaceTimeValue", OleDbType.SmallInt,2),
					new OleDbParameter("@FaceTimeTypeId", OleDbType.Integer,4),
					new OleDbParameter("@SchCodeTypeId", OleDbType.SmallInt,2),
					new OleDbParameter("@SchCode", OleDbType.VarChar,50),
					new OleDbParameter("@CreateTime", OleDbType.Date),
					new OleDbParameter("@ModifyTime", OleDbType.Date),
					new OleDbParameter("@SchState", OleDbType.SmallInt,2)};
			// Values are assigned unconverted and the provider converts them to the declared
			// OleDbType, so SchTimeTypeId, FaceTimeValue, SchCodeTypeId and SchState must fit a
			// SmallInt (-32768 to 32767).
			parameters[0].Value = model.SchName;
			parameters[1].Value = model.ProjectMainId;
			parameters[2].Value = model.SchTimeTypeId;
			parameters[3].Value = model.BeginTime;
			parameters[4].Value = model.EndTime;
			parameters[5].Value = model.FaceTimeValue;
			parameters[6].Value = model.FaceTimeTypeId;
			parameters[7].Value = model.SchCodeTypeId;
			parameters[8].Value = model.SchCode;
			parameters[9].Value = model.CreateTime;
			parameters[10].Value = model.ModifyTime;
			parameters[11].Value = model.SchState;

            // The identity comes back as a decimal value; for example, 15 becomes the text "15",
            // which int.Parse turns into 15. A null result yields 0.
            object obj = ExecuteScalar(sqlConn, sqlStr, DB.ReadAndWrite, parameters);
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return int.Parse(obj.ToString());
			}
		}

        public virtual bool AddNoReturn(string sqlConn,ModProSchInfo model)
        {
            // This is the same insert as Add without the identity query; true means at least one
            // row was written, and the new Id is not returned.
            string sqlStr = "insert into ProSchInfo ([SchName],[ProjectMainId],[SchTimeTypeId],[BeginTime],[EndTime],[FaceTimeValue],[FaceTimeTypeId],[SchCodeTypeId],[SchCode],[CreateTime],[ModifyTime],[SchState])values(@SchName,@ProjectMainId,@SchTimeTypeId,@BeginTime,@EndTime,@FaceTimeValue,@FaceTimeTypeId,@SchCodeTypeId,@SchCode,@CreateTime,@ModifyTime,@SchState)";
            OleDbParameter[] parameters = {
					new OleDbParameter("@SchName", OleDbType.VarChar,100),
					new OleDbParameter("@ProjectMainId", OleDbType.Integer,4),
					new OleDbParameter("@SchTimeTypeId", OleDbType.SmallInt,2),
					new OleDbParameter("@BeginTime", OleDbType.Date),
					new OleDbParameter("@EndTime", OleDbType.Date),
					new OleDbParameter("@FaceTimeValue", OleDbType.SmallInt,2),
					new OleDbParameter("@FaceTimeTypeId", OleDbType.Integer,4),
					new OleDbParameter("@SchCodeTypeId", OleDbType.SmallInt,2),
					new OleDbParameter("@SchCode", OleDbType.VarChar,50),
					new OleDbParameter("@CreateTime", OleDbType.Date),
					new OleDbParameter("@ModifyTime", OleDbType.Date),
					new OleDbParameter("@SchState", OleDbType.SmallInt,2)};
            parameters[0].Value = model.SchName;
            parameters[1].Value = model.ProjectMainId;
            parameters[2].Value = model.SchTimeTypeId;
            parameters[3].Value = model.BeginTime;
            parameters[4].Value = model.EndTime;
            parameters[5].Value = model.FaceTimeValue;
            parameters[6].Value = model.FaceTimeTypeId;
            parameters[7].Value = model.SchCodeTypeId;
            parameters[8].Value = model.SchCode;
            parameters[9].Value = model.CreateTime;
            parameters[10].Value = model.ModifyTime;
            parameters[11].Value = model.SchState;

            int rows = ExecuteNonQuery(sqlConn, sqlStr, DB.ReadAndWrite, parameters);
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
		public virtual bool Update(string sqlConn,ModProSchInfo model)
		{
			// Every column is overwritten from the model, including CreateTime, so the model must
			// carry all current values, for example from GetModel. The row is chosen by model.Id,
			// which is bound last to match the trailing where clause.
			string sqlStr=@"update ProSchInfo set [SchName] = @SchName ,[ProjectMainId] = @ProjectMainId ,[SchTimeTypeId] = @SchTimeTypeId ,[BeginTime] = @BeginTime ,[EndTime] = @EndTime ,[FaceTimeValue] = @FaceTimeValue ,[FaceTimeTypeId] = @FaceTimeTypeId ,[SchCodeTypeId] = @SchCodeTypeId ,[SchCode] = @SchCode ,[CreateTime] = @CreateTime ,[ModifyTime] = @ModifyTime ,[SchState] = @SchState  where [Id]=@Id";
			OleDbParameter[] parameters={
					new OleDbParameter("@SchName", OleDbType.VarChar,100),
					new OleDbParameter("@ProjectMainId", OleDbType.Integer,4),
					new OleDbParameter("@SchTimeTypeId", OleDbType.SmallInt,2),
					new OleDbParameter("@BeginTime", OleDbType.Date),
					new OleDbParameter("@EndTime", OleDbType.Date),
					new OleDbParameter("@FaceTimeValue", OleDbType.SmallInt,2),
					new OleDbParameter("@FaceTimeTypeId", OleDbType.Integer,4),
					new OleDbParameter("@SchCodeTypeId", OleDbType.SmallInt,2),
					new OleDbParameter("@SchCode", OleDbType.VarChar,50),
					new OleDbParameter("@CreateTime", OleDbType.Date),
					new OleDbParameter("@ModifyTime", OleDbType.Date),
					new OleDbParameter("@SchState", OleDbType.SmallInt,2),
					new OleDbParameter("@Id", OleDbType.Integer,4)};
			parameters[0].Value = model.SchName;
			parameters[1].Value = model.ProjectMainId;
			parameters[2].Value = model.SchTimeTypeId;
			parameters[3].Value = model.BeginTime;
			parameters[4].Value = model.EndTime;
			parameters[5].Value = model.FaceTimeValue;
			parameters[6].Value = model.FaceTimeTypeId;
			parameters[7].Value = model.SchCodeTypeId;
			parameters[8].Value = model.SchCode;
			parameters[9].Value = model.CreateTime;
			parameters[10].Value = model.ModifyTime;
			parameters[11].Value = model.SchState;
			parameters[12].Value = model.Id;

            // The result is false when no row has model.Id; nothing is inserted in that case.
            int rows = ExecuteNonQuery(sqlConn, sqlStr, DB.ReadAndWrite, parameters);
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
		/// 更新一条数据的某一个bool字段
		/// </summary>
		public  bool UpdateBitField(string sqlConn,string fieldName,bool setValue,int id)
		{
			// fieldName is placed into the SQL text as is and must name a ProSchInfo column; only
			// the value and the id are bound as parameters.
			string sqlStr = string.Format("update ProSchInfo set {0} = @SetValue where [Id]=@Id",fieldName);
			OleDbParameter[] parameters = {
					new OleDbParameter("@SetValue", OleDbType.Integer,1),
					new OleDbParameter("@Id", OleDbType.Integer, 4)			};
			parameters[0].Value = setValue;
			parameters[1].Value = id;

            int rows = ExecuteNonQuery(sqlConn, sqlStr, DB.ReadAndWrite, parameters);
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
		public virtual bool Delete(string  sqlConn,int id)
		{
			
			// Deletes by primary key; the result is false when no row had that id, for example on
			// a second delete of the same id.
			string sqlStr=@"delete from ProSchInfo where [Id]=@Id";
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)			};
			parameters[0].Value = id;

            int rows = ExecuteNonQuery(sqlConn, sqlStr, DB.ReadAndWrite, parameters);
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
		public virtual ModProSchInfo GetModel(string sqlConn,int id)
		{
			
			// Because of select *, every column name read below must exist in ProSchInfo; indexing
			// the reader with a missing name throws.
			string sqlStr=@"select * from ProSchInfo where [Id]=@Id";
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)			};
			parameters[0].Value = id;

            using (OleDbDataReader reader = ExecuteReader(sqlConn, sqlStr, parameters))
			{
				// Stays null when no row matches, so an unknown id gives null rather than an
				// exception; only the first row is read.
				ModProSchInfo model=null;
				if(reader.Read())
				{
					model=new ModProSchInfo();
					// Numeric and date columns are copied only when not DBNull, otherwise the
					// model keeps its default. Each value goes through text and back; for example,
					// SmallInt 3 becomes "3" and then short 3.
					if(reader["Id"]!=DBNull.Value)
					{
					model.Id=int.Parse(reader["Id"].ToString());
					}
					// Text columns have no DBNull check; DBNull.ToString() gives an empty string,
					// so a NULL SchName arrives as empty rather than null.
					model.SchName=reader["SchName"].ToString();
					if(reader["ProjectMainId"]!=DBNull.Value)
					{
					model.ProjectMainId=int.Parse(reader["ProjectMainId"].ToString());
					}
					if(reader["SchTimeTypeId"]!=DBNull.Value)
					{
					model.SchTimeTypeId=short.Parse(reader["SchTimeTypeId"].ToString());
					}
					if(reader["BeginTime"]!=DBNull.Value)
					{
					// Dates go through ToString and DateTime.Parse, and both use the current
					// culture.
					model.BeginTime=DateTime.Parse(reader["BeginTime"].ToString());
					}
					if(reader["EndTime"]!=DBNull.Value)
					{
					model.EndTime=DateTime.Parse(reader["EndTime"].ToString());
					}
					if(reader["FaceTimeValue"]!=DBNull.Value)
					{
					model.FaceTimeValue=short.Parse(reader["FaceTimeValue"].ToString());
					}
					if(reader["FaceTimeTypeId"]!=DBNull.Value)
					{
					model.FaceTimeTypeId=int.Parse(reader["FaceTimeTypeId"].ToString());
					}
					if(reader["SchCodeTypeId"]!=DBNull.Value)
					{
					model.SchCodeTypeId=short.Parse(reader["SchCodeTypeId"].ToString());
					}
					model.SchCode=reader["SchCode"].ToString();
					if(reader["CreateTime"]!=DBNull.Value)
					{
					model.CreateTime=DateTime.Parse(reader["CreateTime"].ToString());
					}
					if(reader["ModifyTime"]!=DBNull.Value)
					{
					model.ModifyTime=DateTime.Parse(reader["ModifyTime"].ToString());
					}
					if(reader["SchState"]!=DBNull.Value)
					{
					model.SchState=short.Parse(reader["SchState"].ToString());
					}
				}
				reader.Close();
				return model;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
		{
			// A negative top is clamped to 0, and 0 adds no TOP clause, so every matching row is
			// returned.
			string strTop="";
			if(top<0)
			{
				top=0;
			}
			if(top>0)
			{
				strTop=" top "+top.ToString();
			}
			// col, where and orderby are raw SQL fragments placed into the text without
			// parameters; an empty col selects all columns, and an empty where or orderby adds
			// nothing.
			if(string.IsNullOrEmpty(col))
			{
				col="*";
			}
			if(!string.IsNullOrEmpty(where))
			{
				where=" where "+where;
			}
			if(!string.IsNullOrEmpty(orderby))
			{
				orderby=" order by "+orderby;
			}
            // TOP ({3}) comes before the column list ({0}) because SQL requires it there. Example:
            // top=10, col=null, where="SchState=1", orderby="Id desc" gives "select  top 10 * from
            // ProSchInfo  where SchState=1  order by Id desc".
            string strSql = string.Format("select {3} {0} from ProSchInfo {1} {2}", col, where, orderby, strTop);
            // Only the first table of the DataSet is used, which is the one this single select
            // produces.
            DataTable dt = this.ExecuteDataset(sqlConn, strSql).Tables[0];
			return dt;
		}

		#endregion  Method
	}
}
