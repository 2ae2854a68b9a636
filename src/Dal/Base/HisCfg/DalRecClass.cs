/*
 * Maps rows of the RecClass table (Id, LanguageId, ClassName, ClassCode, ClassDesc, MeasureUpper,
 * MeasureLower, State) to and from ModRecClass. Each method builds its SQL and an OleDbParameter
 * array, then runs them through HisCfgBase's ExecuteScalar, ExecuteNonQuery, ExecuteReader or
 * ExecuteDataset. The connection string is supplied on every call, so the object holds no state
 * between calls. Add returns the new identity and AddNoReturn returns only success. Update,
 * UpdateBitField and Delete all key on Id and report whether any row changed. GetModel returns one
 * populated model or null, and GetSelectList returns a DataTable built from caller-supplied
 * column, filter and sort text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using Model.DB.HisCfg;

namespace Dal.Base.HisCfg
{
    /// <summary>
    /// 记录分类 数据层
    /// </summary>
    public abstract class DalRecClass : HisCfgBase
    { 
        /// <summary>
        /// Passes no connection type, so HisCfgBase's parameterless constructor runs.
        /// </summary>
        public DalRecClass()
        {
        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="eSqlConnType">数据库连接类型</param>
        public DalRecClass(ESqlConnType eSqlConnType) : base(eSqlConnType)
        {
        }
        /// <summary>
        /// 记录分类 
        /// </summary>
        public static Dal.HisCfg.DalRecClass Instance()
        {
            // Builds a fresh Dal.HisCfg.DalRecClass on each call; instances are never reused.
            return new Dal.HisCfg.DalRecClass();
        }
        /// <summary>
        /// 增加数据并返回新增行的主键值
        /// </summary>
        /// <param name="sqlConn">SQL连接串</param>
        /// <param name="model">实体对象</param>
        public virtual int Add(string sqlConn, ModRecClass model)
        {
        
            // Both statements run as one batch, so SCOPE_IDENTITY() returns the Id produced by
            // this insert rather than one from another scope.
            string sql = "insert into RecClass ([LanguageId],[ClassName],[ClassCode],[ClassDesc],[MeasureUpper],[MeasureLower],[State])values(@LanguageId,@ClassName,@ClassCode,@ClassDesc,@MeasureUpper,@MeasureLower,@State);select SCOPE_IDENTITY() as InsertId";
            // The parameters follow the column order of the INSERT. MeasureLower is declared
            // Integer while MeasureUpper and State are SmallInt, so the declared types must change
            // together with the column types.
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@LanguageId", OleDbType.SmallInt,2),
                new OleDbParameter("@ClassName", OleDbType.VarChar,50),
                new OleDbParameter("@ClassCode", OleDbType.VarChar,50),
                new OleDbParameter("@ClassDesc", OleDbType.VarChar,200),
                new OleDbParameter("@MeasureUpper", OleDbType.SmallInt,2),
                new OleDbParameter("@MeasureLower", OleDbType.Integer,4),
                new OleDbParameter("@State", OleDbType.SmallInt,2)};
            parameters[0].Value = model.LanguageId;
            parameters[1].Value = model.ClassName;
            parameters[2].Value = model.ClassCode;
            parameters[3].Value = model.ClassDesc;
            parameters[4].Value = model.MeasureUpper;
            parameters[5].Value = model.MeasureLower;
            parameters[6].Value = model.State;
            // The InsertId value comes back as an object; when it is null the method returns 0
            // instead of a key.
            object obj = this.ExecuteScalar(sqlConn, sql, DB.ReadAndWrite, parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // Parsing through ToString turns a numeric identity such as 57 into "57" and then
                // the int 57.
                return int.Parse(obj.ToString());
            }
        }
        /// <summary>
        /// 增加数据(不要返回主键)
        /// </summary>
        /// <param name="sqlConn">SQL连接串</param>
        /// <param name="model">实体对象</param>
        public virtual bool AddNoReturn(string sqlConn, ModRecClass model)
        {
        
            // Runs the same insert as Add without SELECT SCOPE_IDENTITY(), so only the row count
            // tells whether it worked.
            string sql = "insert into RecClass ([LanguageId],[ClassName],[ClassCode],[ClassDesc],[MeasureUpper],[MeasureLower],[State])values(@LanguageId,@ClassName,@ClassCode,@ClassDesc,@MeasureUpper,@MeasureLower,@State)";
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@LanguageId", OleDbType.SmallInt,2),
                new OleDbParameter("@ClassName", OleDbType.VarChar,50),
                new OleDbParameter("@ClassCode", OleDbType.VarChar,50),
                new OleDbParameter("@ClassDesc", OleDbType.VarChar,200),
                new OleDbParameter("@MeasureUpper", OleDbType.SmallInt,2),
                new OleDbParameter("@MeasureLower", OleDbType.Integer,4),
                new OleDbParameter("@State", OleDbType.SmallInt,2)};
            parameters[0].Value = model.LanguageId;
            parameters[1].Value = model.ClassName;
            parameters[2].Value = model.ClassCode;
            parameters[3].Value = model.ClassDesc;
            parameters[4].Value = model.MeasureUpper;
            parameters[5].Value = model.MeasureLower;
            parameters[6].Value = model.State;

            // True when at least one row was inserted, false when the count is 0.
            if (this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="sqlConn">SQL连接串</param>
        /// <param name="model">实体对象</param>
        public virtual bool Update(string sqlConn, ModRecClass model)
        {
        
            // All seven data columns are rewritten from the model, so any property not loaded
            // beforehand overwrites the stored value with its default.
            string sql = "update RecClass set [LanguageId] = @LanguageId ,[ClassName] = @ClassName ,[ClassCode] = @ClassCode ,[ClassDesc] = @ClassDesc ,[MeasureUpper] = @MeasureUpper ,[MeasureLower] = @MeasureLower ,[State] = @State  where [Id]=@Id";
            // The eight parameters match the SET list order, with @Id appended last to match the
            // WHERE clause; reordering either side breaks the mapping.
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@LanguageId", OleDbType.SmallInt,2),
                new OleDbParameter("@ClassName", OleDbType.VarChar,50),
                new OleDbParameter("@ClassCode", OleDbType.VarChar,50),
                new OleDbParameter("@ClassDesc", OleDbType.VarChar,200),
                new OleDbParameter("@MeasureUpper", OleDbType.SmallInt,2),
                new OleDbParameter("@MeasureLower", OleDbType.Integer,4),
                new OleDbParameter("@State", OleDbType.SmallInt,2),
                new OleDbParameter("@Id", OleDbType.Integer,4)};
            parameters[0].Value = model.LanguageId;
            parameters[1].Value = model.ClassName;
            parameters[2].Value = model.ClassCode;
            parameters[3].Value = model.ClassDesc;
            parameters[4].Value = model.MeasureUpper;
            parameters[5].Value = model.MeasureLower;
            parameters[6].Value = model.State;
            parameters[7].Value = model.Id;
 
            // False means no RecClass row has model.Id.
            if (this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 修改bit字段
        /// </summary>
        /// <param name="sqlConn">SQL连接串</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="setValue">设置值 0/1</param>
        /// <param name="id">记录Id</param>
        public bool UpdateBitField(string sqlConn, string fieldName, bool setValue, int id)
        {
            // Because the name is spliced into the statement, only a single word-character
            // identifier, bare or in brackets, is accepted. "State" or "[State]" passes, and
            // anything with spaces, operators or commas returns false without touching the
            // database.
            if (string.IsNullOrEmpty(fieldName) || !Regex.IsMatch(fieldName, @"^(\w+|\[\w+\])$"))
            {
                return false;
            }
            // Only the named column changes; the Id filter limits the update to one record.
            string sql = string.Format("update RecClass set {0} = @SetValue where [Id]=@Id", fieldName);
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@SetValue", OleDbType.Integer,1),
                new OleDbParameter("@Id", OleDbType.Integer,4)};
            parameters[0].Value = setValue;
            parameters[1].Value = id;
        
            // A missing id yields a count of 0 and therefore false.
            if (this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 根据主键删除一条数据
        /// </summary>
        /// <param name="sqlConn">SQL连接串</param>
        /// <param name="id">主键Id</param>
        public virtual bool Delete(string sqlConn, int id)
        {
        

            // A missing id affects no rows and returns false rather than throwing.
            string sql = "delete from RecClass where [Id]=@Id";
            OleDbParameter[] parameters = new OleDbParameter[]
                        {
                            new OleDbParameter("@Id",OleDbType.Integer)
                        };
            parameters[0].Value = id;

            if (this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, parameters) > 0)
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
        /// <param name="sqlConn">SQL连接串</param>
        /// <param name="id">主键Id</param>
        public virtual ModRecClass GetModel(string sqlConn, int id)
        {
            // The reader fields below are fetched by column name, so they keep working if the
            // table gains columns but throw if one is renamed.
            string sql = "select * from RecClass where [Id]=@Id";
            OleDbParameter[] parameters = new OleDbParameter[]
                        {
                            new OleDbParameter("@Id",OleDbType.Integer)
                        };
            parameters[0].Value = id;
            // The using block releases the reader even if a Parse call fails part way through.
            using (OleDbDataReader dr = this.ExecuteReader(sqlConn, sql, parameters))
            {
                // Returned as null when the id has no row.
                ModRecClass model = null;
                if (dr.Read())
                {
                    model = new ModRecClass();
                    // Numeric columns are checked for DBNull first and keep the model's default
                    // when NULL; otherwise they are parsed from text, e.g. LanguageId 2 becomes
                    // "2" and then 2.
                    if (dr["Id"] != DBNull.Value)
                    {
                        model.Id = int.Parse(dr["Id"].ToString());
                    }
                    if (dr["LanguageId"] != DBNull.Value)
                    {
                        model.LanguageId = short.Parse(dr["LanguageId"].ToString());
                    }
                    // The text columns skip the DBNull check, because DBNull.ToString() gives "",
                    // so NULL descriptions arrive as empty strings.
                    model.ClassName = dr["ClassName"].ToString();
                    model.ClassCode = dr["ClassCode"].ToString();
                    model.ClassDesc = dr["ClassDesc"].ToString();
                    if (dr["MeasureUpper"] != DBNull.Value)
                    {
                        model.MeasureUpper = short.Parse(dr["MeasureUpper"].ToString());
                    }
                    if (dr["MeasureLower"] != DBNull.Value)
                    {
                        // MeasureLower is parsed as int, unlike the short columns, matching its
                        // Integer parameter in Add and Update.
                        model.MeasureLower = int.Parse(dr["MeasureLower"].ToString());
                    }
                    if (dr["State"] != DBNull.Value)
                    {
                        model.State = short.Parse(dr["State"].ToString());
                    }
                }
                dr.Close();
                return model;
            }
        }
    
        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="sqlConn">SQL连接串</param>
        /// <param name="top">获取数据条数 小于等于零返回全部</param>
        /// <param name="col">查询列 空使用*</param>
        /// <param name="where">条件 空为无条件查询</param>
        /// <param name="orderby">排序 空使用默认排序</param>
        /// <returns>返回的数据集默认为 Tables[0]</returns>
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            // top is clamped so that zero and negative values both drop the TOP clause. For
            // example, top = 0 returns all rows and top = 5 adds " top 5".
            string topstr = "";
            if (top < 0)
            {
                top = 0;
            }
            if (top > 0)
            {
                topstr = " top " + top.ToString();
            }

            if (string.IsNullOrEmpty(col))
            {
                col = "*";
            }

            // The filter and sort strings gain their keywords here and are otherwise used
            // verbatim, so callers pass plain SQL fragments such as "State=1" or "ClassCode".
            if (!string.IsNullOrEmpty(where))
            {
                where = " where " + where;
            }

            if (!string.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }

            // topstr fills {3} so TOP lands straight after SELECT. For example, top 5, col
            // "Id,ClassName" and where "State=1" give "select  top 5 Id,ClassName from RecClass
            // where State=1 ".
            string sql = string.Format("select {3} {0} from RecClass {1} {2}", col, where, orderby,topstr);

			// The first table of the dataset carries the result rows and is the only one returned.
			DataTable dt = this.ExecuteDataset(sqlConn, sql).Tables[0];
            return dt;
        }
    }
}
