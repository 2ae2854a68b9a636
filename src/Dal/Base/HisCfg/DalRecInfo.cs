/*
 * Maps rows of the RecInfo table to ModRecInfo objects and back over OleDb, using the Execute
 * helpers inherited from HisCfgBase. The write methods (Add, AddNoReturn, Update, UpdateBitField
 * and Delete) each build a fixed SQL text and a parameter array, fill the array from the model in
 * placeholder order, and pass DB.ReadAndWrite. GetModel reads through ExecuteReader, and
 * GetSelectList through ExecuteDataset. No state is kept between calls, so the methods can be
 * called in any order. The caller passes the connection string on every call.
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
	/// RecInfo基类
	/// </summary>
	public abstract class DalRecInfo : HisCfgBase
	{
		/// <summary>
		/// RecInfo构造函数
		/// </summary>
		public DalRecInfo()
		{
		}
		/// <summary>
		/// RecInfo构造函数
		/// </summary>
        public DalRecInfo(ESqlConnType eSqlConnType) : base(eSqlConnType) { }
	
		/// <summary>
		/// 创建RecInfo实例
		/// </summary>
		public static Dal.HisCfg.DalRecInfo Instance()
		{
			// Creates a new object on every call; nothing is cached or shared between callers.
			return new Dal.HisCfg.DalRecInfo();
		}
		
		/// <summary>
		/// 添加
		/// </summary>
		public virtual int Add(string sqlConn,ModRecInfo model)
		{
			// The batch inserts the row and then selects SCOPE_IDENTITY(), so the one scalar
			// returned is the identity made by this insert in this scope, not one made by a
			// trigger or another session; [Id] is not listed because the database assigns it.
			string cmdText = @"insert into RecInfo ([ClassId],[LanguageId],[TypeId],[VersionId],[Name],[Code],[Desc],[AIMax],[AOMax],[DIMax],[DOMax],[VAMax],[VDMax],[FIMax],[FOMax],[PWMMax],[HISMax],[DevImage],[State])values(@ClassId,@LanguageId,@TypeId,@VersionId,@Name,@Code,@Desc,@AIMax,@AOMax,@DIMax,@DOMax,@VAMax,@VDMax,@FIMax,@FOMax,@PWMMax,@HISMax,@DevImage,@State);select SCOPE_IDENTITY() as InsertId";
			// Keep this array in the same order as the placeholders in cmdText, because OleDb
			// binds parameters by position; the value at oleDbParameters[i] below fills the i-th
			// placeholder.
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@ClassId", OleDbType.Integer, 2),
			new OleDbParameter("@LanguageId", OleDbType.Integer, 2),
			new OleDbParameter("@TypeId", OleDbType.Integer, 2),
			new OleDbParameter("@VersionId", OleDbType.Integer, 2),
			new OleDbParameter("@Name", OleDbType.VarChar,50),
			new OleDbParameter("@Code", OleDbType.VarChar,50),
			new OleDbParameter("@Desc", OleDbType.VarChar,200),
			new OleDbParameter("@AIMax", OleDbType.Integer, 2),
			new OleDbParameter("@AOMax", OleDbType.Integer, 2),
			new OleDbParameter("@DIMax", OleDbType.Integer, 2),
			new OleDbParameter("@DOMax", OleDbType.Integer, 2),
			new OleDbParameter("@VAMax", OleDbType.Integer, 2),
			new OleDbParameter("@VDMax", OleDbType.Integer, 2),
			new OleDbParameter("@FIMax", OleDbType.Integer, 2),
			new OleDbParameter("@FOMax", OleDbType.Integer, 2),
			new OleDbParameter("@PWMMax", OleDbType.Integer, 2),
			new OleDbParameter("@HISMax", OleDbType.Integer, 2),
			new OleDbParameter("@DevImage", OleDbType.VarChar,100),
			new OleDbParameter("@State", OleDbType.Integer, 2)};
			// Indexes 0 to 18 map one-to-one onto the 19 columns of the insert, so a new column
			// must be added to cmdText, the array and this list at the same position.
			oleDbParameters[0].Value = model.ClassId;
			oleDbParameters[1].Value = model.LanguageId;
			oleDbParameters[2].Value = model.TypeId;
			oleDbParameters[3].Value = model.VersionId;
			// Name, Code and Desc are declared VarChar with sizes 50, 50 and 200; their lengths
			// are not checked here before the call.
			oleDbParameters[4].Value = model.Name;
			oleDbParameters[5].Value = model.Code;
			oleDbParameters[6].Value = model.Desc;
			oleDbParameters[7].Value = model.AIMax;
			oleDbParameters[8].Value = model.AOMax;
			oleDbParameters[9].Value = model.DIMax;
			oleDbParameters[10].Value = model.DOMax;
			oleDbParameters[11].Value = model.VAMax;
			oleDbParameters[12].Value = model.VDMax;
			oleDbParameters[13].Value = model.FIMax;
			oleDbParameters[14].Value = model.FOMax;
			oleDbParameters[15].Value = model.PWMMax;
			oleDbParameters[16].Value = model.HISMax;
			oleDbParameters[17].Value = model.DevImage;
			oleDbParameters[18].Value = model.State;
            // ExecuteScalar returns the first column of the first row, which here is InsertId from
            // the select that follows the insert.
            object obj = ExecuteScalar(sqlConn, cmdText, DB.ReadAndWrite, oleDbParameters);
            if (obj == null)
            {
                // A null scalar gives 0 instead of an exception, so callers must treat 0 as no id.
                return 0;
            }
            else
            {
                // The identity comes back as a numeric object, so it is turned into text and
                // parsed: an identity of 42 gives ToString "42", and int.Parse returns 42.
                return int.Parse(obj.ToString());
            }
		}
		
		
		/// <summary>
		/// 添加，无返回值
		/// </summary>
		public virtual bool AddNoReturn(string sqlConn,ModRecInfo model)
		{
			// Same insert as Add but without the trailing identity select, for callers that only
			// need to know whether a row was written.
			string cmdText = @"insert into RecInfo ([ClassId],[LanguageId],[TypeId],[VersionId],[Name],[Code],[Desc],[AIMax],[AOMax],[DIMax],[DOMax],[VAMax],[VDMax],[FIMax],[FOMax],[PWMMax],[HISMax],[DevImage],[State])values(@ClassId,@LanguageId,@TypeId,@VersionId,@Name,@Code,@Desc,@AIMax,@AOMax,@DIMax,@DOMax,@VAMax,@VDMax,@FIMax,@FOMax,@PWMMax,@HISMax,@DevImage,@State)";
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@ClassId", OleDbType.Integer, 2),
			new OleDbParameter("@LanguageId", OleDbType.Integer, 2),
			new OleDbParameter("@TypeId", OleDbType.Integer, 2),
			new OleDbParameter("@VersionId", OleDbType.Integer, 2),
			new OleDbParameter("@Name", OleDbType.VarChar,50),
			new OleDbParameter("@Code", OleDbType.VarChar,50),
			new OleDbParameter("@Desc", OleDbType.VarChar,200),
			new OleDbParameter("@AIMax", OleDbType.Integer, 2),
			new OleDbParameter("@AOMax", OleDbType.Integer, 2),
			new OleDbParameter("@DIMax", OleDbType.Integer, 2),
			new OleDbParameter("@DOMax", OleDbType.Integer, 2),
			new OleDbParameter("@VAMax", OleDbType.Integer, 2),
			new OleDbParameter("@VDMax", OleDbType.Integer, 2),
			new OleDbParameter("@FIMax", OleDbType.Integer, 2),
			new OleDbParameter("@FOMax", OleDbType.Integer, 2),
			new OleDbParameter("@PWMMax", OleDbType.Integer, 2),
			new OleDbParameter("@HISMax", OleDbType.Integer, 2),
			new OleDbParameter("@DevImage", OleDbType.VarChar,100),
			new OleDbParameter("@State", OleDbType.Integer, 2)};
			oleDbParameters[0].Value = model.ClassId;
			oleDbParameters[1].Value = model.LanguageId;
			oleDbParameters[2].Value = model.TypeId;
			oleDbParameters[3].Value = model.VersionId;
			oleDbParameters[4].Value = model.Name;
			oleDbParameters[5].Value = model.Code;
			oleDbParameters[6].Value = model.Desc;
			oleDbParameters[7].Value = model.AIMax;
			oleDbParameters[8].Value = model.AOMax;
			oleDbParameters[9].Value = model.DIMax;
			oleDbParameters[10].Value = model.DOMax;
			oleDbParameters[11].Value = model.VAMax;
			oleDbParameters[12].Value = model.VDMax;
			oleDbParameters[13].Value = model.FIMax;
			oleDbParameters[14].Value = model.FOMax;
			oleDbParameters[15].Value = model.PWMMax;
			oleDbParameters[16].Value = model.HISMax;
			oleDbParameters[17].Value = model.DevImage;
			oleDbParameters[18].Value = model.State;
            // ExecuteNonQuery reports the rows affected; one inserted row gives 1 and so true, and
            // anything else gives false.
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
		public virtual bool Update(string sqlConn,ModRecInfo model)
		{
			// Overwrites every data column of the row whose [Id] equals model.Id; @Id comes last
			// in the text and so last in the array.
			string cmdText = @"update RecInfo set [ClassId] = @ClassId ,[LanguageId] = @LanguageId ,[TypeId] = @TypeId ,[VersionId] = @VersionId ,[Name] = @Name ,[Code] = @Code ,[Desc] = @Desc ,[AIMax] = @AIMax ,[AOMax] = @AOMax ,[DIMax] = @DIMax ,[DOMax] = @DOMax ,[VAMax] = @VAMax ,[VDMax] = @VDMax ,[FIMax] = @FIMax ,[FOMax] = @FOMax ,[PWMMax] = @PWMMax ,[HISMax] = @HISMax ,[DevImage] = @DevImage ,[State] = @State  where [Id]=@Id";
			// Twenty parameters: the 19 column values in the same order as Add, then @Id at index
			// 19.
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@ClassId", OleDbType.Integer, 2),
			new OleDbParameter("@LanguageId", OleDbType.Integer, 2),
			new OleDbParameter("@TypeId", OleDbType.Integer, 2),
			new OleDbParameter("@VersionId", OleDbType.Integer, 2),
			new OleDbParameter("@Name", OleDbType.VarChar,50),
			new OleDbParameter("@Code", OleDbType.VarChar,50),
			new OleDbParameter("@Desc", OleDbType.VarChar,200),
			new OleDbParameter("@AIMax", OleDbType.Integer, 2),
			new OleDbParameter("@AOMax", OleDbType.Integer, 2),
			new OleDbParameter("@DIMax", OleDbType.Integer, 2),
			new OleDbParameter("@DOMax", OleDbType.Integer, 2),
			new OleDbParameter("@VAMax", OleDbType.Integer, 2),
			new OleDbParameter("@VDMax", OleDbType.Integer, 2),
			new OleDbParameter("@FIMax", OleDbType.Integer, 2),
			new OleDbParameter("@FOMax", OleDbType.Integer, 2),
			new OleDbParameter("@PWMMax", OleDbType.Integer, 2),
			new OleDbParameter("@HISMax", OleDbType.Integer, 2),
			new OleDbParameter("@DevImage", OleDbType.VarChar,100),
			new OleDbParameter("@State", OleDbType.Integer, 2),
			new OleDbParameter("@Id", OleDbType.Integer, 4)};
			oleDbParameters[0].Value = model.ClassId;
			oleDbParameters[1].Value = model.LanguageId;
			oleDbParameters[2].Value = model.TypeId;
			oleDbParameters[3].Value = model.VersionId;
			oleDbParameters[4].Value = model.Name;
			oleDbParameters[5].Value = model.Code;
			oleDbParameters[6].Value = model.Desc;
			oleDbParameters[7].Value = model.AIMax;
			oleDbParameters[8].Value = model.AOMax;
			oleDbParameters[9].Value = model.DIMax;
			oleDbParameters[10].Value = model.DOMax;
			oleDbParameters[11].Value = model.VAMax;
			oleDbParameters[12].Value = model.VDMax;
			oleDbParameters[13].Value = model.FIMax;
			oleDbParameters[14].Value = model.FOMax;
			oleDbParameters[15].Value = model.PWMMax;
			oleDbParameters[16].Value = model.HISMax;
			oleDbParameters[17].Value = model.DevImage;
			oleDbParameters[18].Value = model.State;
			// model.Id selects the row and must be the id of an existing row, or no row matches.
			oleDbParameters[19].Value = model.Id;
            // Zero rows affected, for example when model.Id is not in the table, returns false
            // rather than throwing.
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
            // fieldName is spliced into the SQL text, so it must first be a single word of
            // letters, digits or underscores, with an optional leading [ and an optional trailing
            // ]. For example "State" and "[State]" pass, while "State = 1" or an empty string
            // return false without a query.
            if (string.IsNullOrEmpty(fieldName) || !Regex.IsMatch(fieldName, @"^\[?\w+\]?$"))
            {
                return false;
            }
            // Only the column name is formatted into the text; the value and the id stay as
            // parameters.
            string cmdText = string.Format("update RecInfo set {0} = @SetValue where [Id]=@Id", fieldName);
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@SetValue", OleDbType.Integer, 1),
			new OleDbParameter("@Id", OleDbType.Integer, 4)};
			// The bool is bound to @SetValue, which is declared with OleDbType.Integer.
			oleDbParameters[0].Value = setValue;
			oleDbParameters[1].Value = id;

            // Also false when id matches no row.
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

			// Removes the rows whose [Id] equals id; the result is true when at least one row was
			// deleted and false when none matched.
			string cmdText = @"delete from RecInfo where [Id]=@Id";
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
		public virtual ModRecInfo GetModel(string sqlConn, int id)
		{

			// Selects every column by [Id]; the using block below disposes the reader even if a
			// parse throws.
			string cmdText = @"select * from RecInfo where [Id]=@Id";
			OleDbParameter[] oleDbParameters = { 
			new OleDbParameter("@Id", OleDbType.Integer)};
			oleDbParameters[0].Value = id;

			// Unlike the write methods, this read passes no DB.ReadAndWrite argument to
			// ExecuteReader.
			using(OleDbDataReader oleDbDataReader = ExecuteReader(sqlConn, cmdText, oleDbParameters))
			{
				// Stays null when no row matches, so callers get null rather than an empty model.
				ModRecInfo model=null;
				// Only the first row is read and mapped.
				if (oleDbDataReader.Read())
				{
					model = new ModRecInfo();
					// Each numeric column is checked against DBNull first, so a NULL leaves the
					// model property at its default instead of reaching Parse.
					if(oleDbDataReader["Id"]!= DBNull.Value)
					{
						model.Id=int.Parse(oleDbDataReader["Id"].ToString());
					}
					if(oleDbDataReader["ClassId"]!= DBNull.Value)
					{
						// Numeric columns are parsed through their text form into short, so a
						// stored value outside -32768 to 32767 makes short.Parse throw.
						model.ClassId=short.Parse(oleDbDataReader["ClassId"].ToString());
					}
					if(oleDbDataReader["LanguageId"]!= DBNull.Value)
					{
						model.LanguageId=short.Parse(oleDbDataReader["LanguageId"].ToString());
					}
					if(oleDbDataReader["TypeId"]!= DBNull.Value)
					{
						model.TypeId=short.Parse(oleDbDataReader["TypeId"].ToString());
					}
					if(oleDbDataReader["VersionId"]!= DBNull.Value)
					{
						model.VersionId=short.Parse(oleDbDataReader["VersionId"].ToString());
					}
					// Text columns skip the DBNull check; DBNull.ToString() gives an empty string,
					// so a NULL Name becomes "".
					model.Name=oleDbDataReader["Name"].ToString();
					model.Code=oleDbDataReader["Code"].ToString();
					model.Desc=oleDbDataReader["Desc"].ToString();
					if(oleDbDataReader["AIMax"]!= DBNull.Value)
					{
						model.AIMax=short.Parse(oleDbDataReader["AIMax"].ToString());
					}
					if(oleDbDataReader["AOMax"]!= DBNull.Value)
					{
						model.AOMax=short.Parse(oleDbDataReader["AOMax"].ToString());
					}
					if(oleDbDataReader["DIMax"]!= DBNull.Value)
					{
						model.DIMax=short.Parse(oleDbDataReader["DIMax"].ToString());
					}
					if(oleDbDataReader["DOMax"]!= DBNull.Value)
					{
						model.DOMax=short.Parse(oleDbDataReader["DOMax"].ToString());
					}
					if(oleDbDataReader["VAMax"]!= DBNull.Value)
					{
						model.VAMax=short.Parse(oleDbDataReader["VAMax"].ToString());
					}
					if(oleDbDataReader["VDMax"]!= DBNull.Value)
					{
						model.VDMax=short.Parse(oleDbDataReader["VDMax"].ToString());
					}
					if(oleDbDataReader["FIMax"]!= DBNull.Value)
					{
						model.FIMax=short.Parse(oleDbDataReader["FIMax"].ToString());
					}
					if(oleDbDataReader["FOMax"]!= DBNull.Value)
					{
						model.FOMax=short.Parse(oleDbDataReader["FOMax"].ToString());
					}
					if(oleDbDataReader["PWMMax"]!= DBNull.Value)
					{
						model.PWMMax=short.Parse(oleDbDataReader["PWMMax"].ToString());
					}
					if(oleDbDataReader["HISMax"]!= DBNull.Value)
					{
						model.HISMax=short.Parse(oleDbDataReader["HISMax"].ToString());
					}
					// DevImage follows the same rule: a NULL becomes an empty string.
					model.DevImage=oleDbDataReader["DevImage"].ToString();
					if(oleDbDataReader["State"]!= DBNull.Value)
					{
						model.State=short.Parse(oleDbDataReader["State"].ToString());
					}
				}	
				// Closes the reader before returning; the using block would dispose it anyway.
				oleDbDataReader.Close();
				return model;
			}
		}

        /// <summary>
        /// 查询
        /// </summary>
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            // Builds a free-form select in which top, col, where and orderby are placed into the
            // SQL text as given; where and orderby must be complete SQL fragments written without
            // their keywords.
            string strTop = "";
            // A negative top is clamped to 0, and 0 means no TOP clause, so every matching row is
            // returned.
            if (top < 0)
                top = 0;
            if (top > 0)
                strTop = " top " + top.ToString();
            // A null or empty column list becomes *.
            if (string.IsNullOrEmpty(col))
                col = "*";
            if (!string.IsNullOrEmpty(where))
                where = " where " + where;
            if (!string.IsNullOrEmpty(orderby))
                orderby = " order by " + orderby;
			
			// Placeholder {3} comes first so TOP lands right after select. For example, top 10,
			// col null, where "State=1" and orderby "Id desc" give "select  top 10 * from RecInfo
			// where State=1  order by Id desc".
			string cmdText = string.Format("select {3} {0} from RecInfo {1} {2}",
                                    col,
                                    where,
                                    orderby,
                                    strTop
                                );

            // Only the first table of the returned DataSet is used.
            DataTable dt = ExecuteDataset(sqlConn, cmdText).Tables[0];
            return dt;
        }
		
		
	}
}
