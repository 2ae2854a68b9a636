/*
 * Reads and writes rows of the PrintComPortType table (Id, LanguageId, TypeId, PrintComPortName)
 * and maps them to and from ModPrintComPortType. Every method takes the connection string per
 * call. It builds SQL text plus an OleDbParameter array and hands both to the execution helpers
 * inherited from HisCfgBase, so the object keeps no state between calls. Writes pass
 * DB.ReadAndWrite and report success as an affected-row count above zero. GetModel reads through a
 * data reader, and GetSelectList reads through a dataset.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using Model.DB.HisCfg;

namespace Dal.Base.HisCfg
{
    /// <summary>
    /// 打印串口类型 数据层
    /// </summary>
    public abstract class DalPrintComPortType : HisCfgBase
    { 
        /// <summary>
        /// Passes no connection type, so the base class's parameterless constructor runs.
        /// </summary>
        public DalPrintComPortType()
        {
        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="eSqlConnType">数据库连接类型</param>
        public DalPrintComPortType(ESqlConnType eSqlConnType) : base(eSqlConnType)
        {
        }
        /// <summary>
        /// 打印串口类型 
        /// </summary>
        public static Dal.HisCfg.DalPrintComPortType Instance()
        {
            // A new object is created on every call; nothing is cached or shared between callers.
            return new Dal.HisCfg.DalPrintComPortType();
        }
        /// <summary>
        /// 增加数据并返回新增行的主键值
        /// </summary>
        /// <param name="sqlConn">SQL连接串</param>
        /// <param name="model">实体对象</param>
        public virtual int Add(string sqlConn, ModPrintComPortType model)
        {
        
            // The insert and SELECT SCOPE_IDENTITY() run as one batch, so the scalar that comes
            // back is the identity generated by this insert in the same scope.
            string sql = "insert into PrintComPortType ([LanguageId],[TypeId],[PrintComPortName])values(@LanguageId,@TypeId,@PrintComPortName);select SCOPE_IDENTITY() as InsertId";
            // The array, the Value assignments below and the placeholders in the SQL are kept in
            // the same order; adding a column means inserting its parameter at the matching index
            // in all three.
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@LanguageId", OleDbType.SmallInt,2),
                new OleDbParameter("@TypeId", OleDbType.SmallInt,2),
                new OleDbParameter("@PrintComPortName", OleDbType.VarChar,100)};
            parameters[0].Value = model.LanguageId;
            parameters[1].Value = model.TypeId;
            parameters[2].Value = model.PrintComPortName;
            // ExecuteScalar yields the InsertId column of the first row; when it gives back null
            // the method returns 0 instead of a key.
            object obj = this.ExecuteScalar(sqlConn, sql, DB.ReadAndWrite, parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // The identity arrives as a numeric object, so it is turned into text and parsed,
                // e.g. 42 becomes "42" and then the int 42.
                return int.Parse(obj.ToString());
            }
        }
        /// <summary>
        /// 增加数据(不要返回主键)
        /// </summary>
        /// <param name="sqlConn">SQL连接串</param>
        /// <param name="model">实体对象</param>
        public virtual bool AddNoReturn(string sqlConn, ModPrintComPortType model)
        {
        
            // Same insert as Add without the identity query, so only the affected-row count is
            // available.
            string sql = "insert into PrintComPortType ([LanguageId],[TypeId],[PrintComPortName])values(@LanguageId,@TypeId,@PrintComPortName)";
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@LanguageId", OleDbType.SmallInt,2),
                new OleDbParameter("@TypeId", OleDbType.SmallInt,2),
                new OleDbParameter("@PrintComPortName", OleDbType.VarChar,100)};
            parameters[0].Value = model.LanguageId;
            parameters[1].Value = model.TypeId;
            parameters[2].Value = model.PrintComPortName;

            // One inserted row gives a count of 1 and true; a count of 0 gives false.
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
        public virtual bool Update(string sqlConn, ModPrintComPortType model)
        {
        
            // Every column except Id is overwritten from the model, so fields left at their
            // defaults on the model are written over the stored values.
            string sql = "update PrintComPortType set [LanguageId] = @LanguageId ,[TypeId] = @TypeId ,[PrintComPortName] = @PrintComPortName  where [Id]=@Id";
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@LanguageId", OleDbType.SmallInt,2),
                new OleDbParameter("@TypeId", OleDbType.SmallInt,2),
                new OleDbParameter("@PrintComPortName", OleDbType.VarChar,100),
                new OleDbParameter("@Id", OleDbType.Integer,4)};
            parameters[0].Value = model.LanguageId;
            parameters[1].Value = model.TypeId;
            parameters[2].Value = model.PrintComPortName;
            // @Id is set last to match its place in the WHERE clause after the SET list.
            parameters[3].Value = model.Id;
 
            // False means no row carried model.Id, for example because it was already deleted.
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
            // The column name is formatted straight into the SQL text, so it must be one run of
            // word characters, optionally in square brackets: "State" and "[State]" pass, while
            // "State=1" or "a b" return false before any database call.
            if (string.IsNullOrEmpty(fieldName) || !Regex.IsMatch(fieldName, @"^(\w+|\[\w+\])$"))
            {
                return false;
            }
            string sql = string.Format("update PrintComPortType set {0} = @SetValue where [Id]=@Id", fieldName);
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@SetValue", OleDbType.Integer,1),
                new OleDbParameter("@Id", OleDbType.Integer,4)};
            parameters[0].Value = setValue;
            parameters[1].Value = id;
        
            // False means no row with that id exists.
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
        

            // Deleting an id that does not exist affects no rows and returns false.
            string sql = "delete from PrintComPortType where [Id]=@Id";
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
        public virtual ModPrintComPortType GetModel(string sqlConn, int id)
        {
            // Columns below are looked up by name, so extra table columns are ignored; a renamed
            // column makes the indexer throw.
            string sql = "select * from PrintComPortType where [Id]=@Id";
            OleDbParameter[] parameters = new OleDbParameter[]
                        {
                            new OleDbParameter("@Id",OleDbType.Integer)
                        };
            parameters[0].Value = id;
            // The using block disposes the reader even when one of the Parse calls throws.
            using (OleDbDataReader dr = this.ExecuteReader(sqlConn, sql, parameters))
            {
                // Stays null when no row matches, so callers receive null rather than an empty
                // model.
                ModPrintComPortType model = null;
                if (dr.Read())
                {
                    model = new ModPrintComPortType();
                    // NULL columns are skipped and keep the model's default. Other values go
                    // through ToString and Parse, e.g. a smallint 3 becomes "3" and then 3.
                    if (dr["Id"] != DBNull.Value)
                    {
                        model.Id = int.Parse(dr["Id"].ToString());
                    }
                    if (dr["LanguageId"] != DBNull.Value)
                    {
                        model.LanguageId = short.Parse(dr["LanguageId"].ToString());
                    }
                    if (dr["TypeId"] != DBNull.Value)
                    {
                        model.TypeId = short.Parse(dr["TypeId"].ToString());
                    }
                    // No DBNull check is needed here, because DBNull.ToString() returns an empty
                    // string, so a NULL name becomes "".
                    model.PrintComPortName = dr["PrintComPortName"].ToString();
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
            // Negative and zero top both mean no TOP clause. For example, top = -5 is clamped to 0
            // and returns every row, while top = 10 yields " top 10".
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

            // where and orderby are pasted into the SQL as given, with only the keyword prepended,
            // so callers must pass ready-made SQL fragments without those keywords.
            if (!string.IsNullOrEmpty(where))
            {
                where = " where " + where;
            }

            if (!string.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }

            // {3} comes first because TOP must follow SELECT directly. For example, top 10, col
            // null, where "TypeId=1" and orderby "Id desc" give "select  top 10 * from
            // PrintComPortType  where TypeId=1  order by Id desc".
            string sql = string.Format("select {3} {0} from PrintComPortType {1} {2}", col, where, orderby,topstr);

			// Only Tables[0] of the returned dataset is handed back.
			DataTable dt = this.ExecuteDataset(sqlConn, sql).Tables[0];
            return dt;
        }
    }
}
