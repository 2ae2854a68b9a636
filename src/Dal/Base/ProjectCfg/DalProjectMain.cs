/*
 * Reads and writes rows of the ProjectMain table over OLE DB, mapping them to and from
 * ModProjectMain objects. Each method builds its SQL text and, where needed, an OleDbParameter
 * array. It then hands both, with the caller's connection string, to the ProjectCfgBase helpers
 * ExecuteScalar, ExecuteNonQuery, ExecuteReader or ExecuteDataset. The result comes back as an
 * int, a bool, a model or a DataTable. Methods that change data pass DB.ReadAndWrite, while
 * GetModel and GetSelectList call their helpers without it. The class keeps no fields of its own,
 * so calls need no particular order.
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
	public  abstract class DalProjectMain:ProjectCfgBase
	{
		/// <summary>
		/// Passes no connection type, so the base constructor's default applies.
		/// </summary>
		public DalProjectMain():base()
		{  }
		/// <summary>
		/// Forwards the connection type unchanged to ProjectCfgBase.
		/// </summary>
		public DalProjectMain(ESqlConnType eSqlConnType):base(eSqlConnType)
		{}
		#region  Method
		/// <summary>
		/// 返回当前类对象实例
		/// </summary>
        public static Dal.ProjectCfg.DalProjectMain Instance()
		{	
				// Each call returns a new object of the concrete Dal.ProjectCfg.DalProjectMain
				// class; nothing is cached or shared between calls.
				return new Dal.ProjectCfg.DalProjectMain();
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual int Add(string sqlConn,ModProjectMain model)
		{
			string sqlStr="insert into ProjectMain ([ProName],[ShmPath],[ShmKey],[CreateTime],[ModifyTime],[State])values(@ProName,@ShmPath,@ShmKey,@CreateTime,@ModifyTime,@State)";
			// OLE DB binds parameters by position rather than by name, so this array must list
			// them in the same order as the placeholders in sqlStr.
			OleDbParameter[] parameters={
					new OleDbParameter("@ProName", OleDbType.VarChar,100),
					new OleDbParameter("@ShmPath", OleDbType.VarChar,-1),
					new OleDbParameter("@ShmKey", OleDbType.VarChar,100),
					new OleDbParameter("@CreateTime", OleDbType.VarChar,50),
					new OleDbParameter("@ModifyTime", OleDbType.VarChar,50),
					new OleDbParameter("@State", OleDbType.Integer,2)};
			parameters[0].Value = model.ProName;
			parameters[1].Value = model.ShmPath;
			parameters[2].Value = model.ShmKey;
			parameters[3].Value = model.CreateTime;
			parameters[4].Value = model.ModifyTime;
			parameters[5].Value = model.State;

            // A null scalar result gives 0; any other result is parsed with int.Parse, which
            // throws if its text is not an integer.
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

        public virtual bool AddNoReturn(string sqlConn, ModProjectMain model)
        {
            string sqlStr = "insert into ProjectMain ([ProName],[ShmPath],[ShmKey],[CreateTime],[ModifyTime],[State])values(@ProName,@ShmPath,@ShmKey,@CreateTime,@ModifyTime,@State)";
            OleDbParameter[] parameters = {
					new OleDbParameter("@ProName", OleDbType.VarChar,100),
					new OleDbParameter("@ShmPath", OleDbType.VarChar,-1),
					new OleDbParameter("@ShmKey", OleDbType.VarChar,100),
					new OleDbParameter("@CreateTime", OleDbType.VarChar,50),
					new OleDbParameter("@ModifyTime", OleDbType.VarChar,50),
					new OleDbParameter("@State", OleDbType.Integer,2)};
            parameters[0].Value = model.ProName;
            parameters[1].Value = model.ShmPath;
            parameters[2].Value = model.ShmKey;
            parameters[3].Value = model.CreateTime;
            parameters[4].Value = model.ModifyTime;
            parameters[5].Value = model.State;

            // Succeeds when the insert reports at least one affected row; zero rows gives false
            // rather than an exception.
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
		public virtual bool Update(string sqlConn, ModProjectMain model)
		{
			// Matches on Id only and leaves SelectState untouched, unlike UpdateByPathAndKey. It
			// returns false when no row has model.Id.
			string sqlStr=@"update ProjectMain set [ProName] = @ProName , [ShmPath] = @ShmPath ,[ShmKey] = @ShmKey ,[CreateTime] = @CreateTime ,[ModifyTime] = @ModifyTime ,[State] = @State  where [Id]=@Id";
			OleDbParameter[] parameters={
					new OleDbParameter("@ProName", OleDbType.VarChar,100),
					new OleDbParameter("@ShmPath", OleDbType.VarChar,-1),
					new OleDbParameter("@ShmKey", OleDbType.VarChar,100),
					new OleDbParameter("@CreateTime", OleDbType.VarChar,50),
					new OleDbParameter("@ModifyTime", OleDbType.VarChar,50),
					new OleDbParameter("@State", OleDbType.Integer,2),
					new OleDbParameter("@Id", OleDbType.Integer,4)};
			parameters[0].Value = model.ProName;
			parameters[1].Value = model.ShmPath;
			parameters[2].Value = model.ShmKey;
			parameters[3].Value = model.CreateTime;
			parameters[4].Value = model.ModifyTime;
			parameters[5].Value = model.State;
			parameters[6].Value = model.Id;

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
        /// 删除指定状态的所有数据
        /// </summary>
        public virtual bool DeleteTempro(string sqlConn,int Sate)
        {
            // Removes every row whose state equals the argument, even though the placeholder is
            // named @ID. Returns true if at least one row was removed and false if none matched.
            string sqlStr = @"delete from ProjectMain where [state]=@ID";
            OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
            parameters[0].Value = Sate;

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
			
			// Removes at most the rows with this ID; false means nothing matched.
			string sqlStr=@"delete from ProjectMain where [ID]=@ID";
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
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
		public virtual ModProjectMain GetModel(string sqlConn,int id)
		{
			
			// Because of select *, the fields below are read by column name, so a renamed column
			// fails at the indexer rather than here.
			string sqlStr=@"select * from ProjectMain where [Id]=@Id";
			OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)			};
			parameters[0].Value = id;

            using (OleDbDataReader reader = ExecuteReader(sqlConn, sqlStr, parameters))
			{
				// Stays null when no row matches; only the first row is read even if several share
				// the Id.
				ModProjectMain model=null;
				if(reader.Read())
				{
					model=new ModProjectMain();
					if(reader["Id"]!=DBNull.Value)
					{
					model.Id=int.Parse(reader["Id"].ToString());
					}
					// These three columns are not checked for DBNull; DBNull.Value.ToString()
					// yields an empty string, so a null column becomes "".
					model.ProName=reader["ProName"].ToString();
					model.ShmPath=reader["ShmPath"].ToString();
					model.ShmKey=reader["ShmKey"].ToString();
					// When a nullable column is DBNull, the model property keeps whatever value
					// the new ModProjectMain gave it.
					if(reader["CreateTime"]!=DBNull.Value)
					{
					model.CreateTime=reader["CreateTime"].ToString();
					}
					if(reader["ModifyTime"]!=DBNull.Value)
					{
					model.ModifyTime=reader["ModifyTime"].ToString();
					}
					if(reader["State"]!=DBNull.Value)
					{
					model.State=int.Parse(reader["State"].ToString());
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
			// The col, where and orderby arguments are inserted as raw SQL text, so callers must
			// pass valid fragments. A negative top is clamped to 0, which means no row limit.
			string strTop="";
			if(top<0)
			{
				top=0;
			}
			if(top>0)
			{
				strTop=" top "+top.ToString();
			}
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
            // For example, top 5, empty col, where "State=1" and orderby "Id desc" produce "select
            // top 5 * from ProjectMain  where State=1  order by Id desc".
            string strSql = string.Format("select {3} {0} from ProjectMain {1} {2}", col, where, orderby, strTop);
            // Only the first table of the returned DataSet is used.
            DataTable dt = this.ExecuteDataset(sqlConn, strSql).Tables[0];
			return dt;
		}
        /// <summary>
        /// 按ShmPath，ShmKey字段更新数据
        /// </summary>
        public virtual bool UpdateByPathAndKey(string sqlConn, ModProjectMain model)
        {
            // The row is found by the model's own ShmPath and ShmKey, so those two columns are
            // rewritten with the values they already hold. Unlike Update, this also writes
            // SelectState.
            string sqlStr = @"update ProjectMain set [ProName] = @ProName , [ShmPath] = @ShmPath ,[ShmKey] = @ShmKey ,[CreateTime] = @CreateTime ,[ModifyTime] = @ModifyTime ,[State] = @State, [SelectState] = @SelectState where [ShmPath]=@WherePath and [ShmKey]=@WhereKey";
            OleDbParameter[] parameters={
					new OleDbParameter("@ProName", OleDbType.VarChar,100),
					new OleDbParameter("@ShmPath", OleDbType.VarChar,-1),
					new OleDbParameter("@ShmKey", OleDbType.VarChar,100),
					new OleDbParameter("@CreateTime", OleDbType.VarChar,50),
					new OleDbParameter("@ModifyTime", OleDbType.VarChar,50),
					new OleDbParameter("@State", OleDbType.Integer,2),
					new OleDbParameter("@SelectState", OleDbType.Integer,2),
					new OleDbParameter("@WherePath", OleDbType.VarChar,-1),
					new OleDbParameter("@WhereKey", OleDbType.VarChar,100)};
            parameters[0].Value = model.ProName;
            parameters[1].Value = model.ShmPath;
            parameters[2].Value = model.ShmKey;
            parameters[3].Value = model.CreateTime;
            parameters[4].Value = model.ModifyTime;
            parameters[5].Value = model.State;
            parameters[6].Value = model.SelectState;
            // A null path or key is compared as an empty string. Such a call matches rows holding
            // "" but not rows where the column is NULL.
            parameters[7].Value = (object)model.ShmPath ?? string.Empty;
            parameters[8].Value = (object)model.ShmKey ?? string.Empty;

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
        /// 更新所有的项目设置的状态
        /// </summary>
        public virtual bool UpdateState(string sqlConn, int SelectState)
        {
            // The integer is concatenated into the text and no WHERE clause is used, so every
            // row's SelectState is set; the parameter array is null.
            string sqlStr = @"update ProjectMain set SelectState = " + SelectState;

            int rows = ExecuteNonQuery(sqlConn, sqlStr, DB.ReadAndWrite, null);
            // An empty table yields false even though nothing failed.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
		#endregion  Method
	}
}
