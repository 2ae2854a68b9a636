/*
 * Maps rows of the ProCompMain table to ModProCompMain objects and back through OLE DB. Every
 * method takes the connection string from the caller and passes SQL text and a parameter array to
 * the inherited ExecuteScalar, ExecuteNonQuery, ExecuteReader or ExecuteDataset helpers. No state
 * is kept between calls, so the methods can be called in any order. Writes pass DB.ReadAndWrite
 * and reads do not. Insert, update and delete report success by whether the statement touched at
 * least one row, and GetSelectList builds a free-form query from text fragments the caller
 * supplies.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Model.DB.ProjectCfg;

namespace Dal.Base.ProjectCfg
{
    /// <summary>
    /// Callers reach this abstract class through Instance(), which builds the concrete
    /// Dal.ProjectCfg.DalProCompMain; the virtual members are the ones that type may override.
    /// </summary>
    abstract public class DalProCompMain : ProjectCfgBase
    {
        #region - Public Method -
        /// <summary>
        /// Leaves the choice of connection type to ProjectCfgBase's parameterless constructor.
        /// </summary>
        public DalProCompMain()
        { }

        /// <summary>
        /// Passes the connection type unchanged to ProjectCfgBase.
        /// </summary>
        public DalProCompMain(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        { }

        /// <summary>
        /// Returns a new object on every call; nothing is cached or shared between callers.
        /// </summary>
        public static Dal.ProjectCfg.DalProCompMain Instance()
        {
            return new Dal.ProjectCfg.DalProCompMain();
        }

        /// <summary>
        /// Inserts one row and returns an Id. The SQL runs the insert and then select max(id) in
        /// the same command, so the scalar read back is the largest Id in the table after the
        /// insert. For example, it returns 42 if the new row got Id 42. When no value comes back,
        /// the method returns 0.
        /// </summary>
        public virtual int Add(string sqlConn, ModProCompMain model)
        {
            string strsql = "insert into ProCompMain ([CMName],[DaySpan],[HourSpan],[MinuteSpan],[CreateTime],[ModifyTime],[CMState])values(@CMName,@DaySpan,@HourSpan,@MinuteSpan,@CreateTime,@ModifyTime,@CMState);select max(id) from ProCompMain";
            // OLE DB binds parameters by position, so this array must keep the same order as the
            // placeholders in the SQL text; the @ names only label them. The sizes follow the
            // column widths, for example 100 characters for CMName.
            OleDbParameter[] param = new OleDbParameter[7]{
				new OleDbParameter("@CMName", OleDbType.VarChar,100),
				new OleDbParameter("@DaySpan", OleDbType.SmallInt,2),
				new OleDbParameter("@HourSpan", OleDbType.SmallInt,2),
				new OleDbParameter("@MinuteSpan", OleDbType.Integer,4),
				new OleDbParameter("@CreateTime", OleDbType.Date),
				new OleDbParameter("@ModifyTime", OleDbType.Date),
				new OleDbParameter("@CMState", OleDbType.SmallInt,2)
			};
            param[0].Value = model.CMName;
            param[1].Value = model.DaySpan;
            param[2].Value = model.HourSpan;
            param[3].Value = model.MinuteSpan;
            param[4].Value = model.CreateTime;
            param[5].Value = model.ModifyTime;
            param[6].Value = model.CMState;
            object obj = this.ExecuteScalar(sqlConn, strsql, DB.ReadAndWrite, param);

            if (obj == null)
            {
                return 0;
            }
            else
            {
                return int.Parse(obj.ToString());
            }
        }

        /// <summary>
        /// Runs the same insert as Add but without the trailing select. Returns true when at least
        /// one row was inserted and false otherwise, so no Id is available to the caller.
        /// </summary>
        public virtual bool AddNoReturn(string sqlConn, ModProCompMain model)
        {
            string strsql = "insert into ProCompMain ([CMName],[DaySpan],[HourSpan],[MinuteSpan],[CreateTime],[ModifyTime],[CMState])values(@CMName,@DaySpan,@HourSpan,@MinuteSpan,@CreateTime,@ModifyTime,@CMState)";
            OleDbParameter[] param = new OleDbParameter[7]{
				new OleDbParameter("@CMName", OleDbType.VarChar,100),
				new OleDbParameter("@DaySpan", OleDbType.SmallInt,2),
				new OleDbParameter("@HourSpan", OleDbType.SmallInt,2),
				new OleDbParameter("@MinuteSpan", OleDbType.Integer,4),
				new OleDbParameter("@CreateTime", OleDbType.Date),
				new OleDbParameter("@ModifyTime", OleDbType.Date),
				new OleDbParameter("@CMState", OleDbType.SmallInt,2)
			};
            param[0].Value = model.CMName;
            param[1].Value = model.DaySpan;
            param[2].Value = model.HourSpan;
            param[3].Value = model.MinuteSpan;
            param[4].Value = model.CreateTime;
            param[5].Value = model.ModifyTime;
            param[6].Value = model.CMState;
            if (this.ExecuteNonQuery(sqlConn, strsql, DB.ReadAndWrite, param) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites every column, CreateTime included, of the row whose Id equals model.Id, so
        /// the model must be fully filled in. An Id that matches no row updates nothing and returns
        /// false.
        /// </summary>
        public virtual bool Update(string sqlConn, ModProCompMain model)
        {
            string strsql = "update ProCompMain set [CMName] = @CMName ,[DaySpan] = @DaySpan ,[HourSpan] = @HourSpan ,[MinuteSpan] = @MinuteSpan ,[CreateTime] = @CreateTime ,[ModifyTime] = @ModifyTime ,[CMState] = @CMState  where [Id]=@Id";
            // @Id comes last because the where clause follows the set list in the SQL text; moving
            // it would bind the values to the wrong columns.
            OleDbParameter[] param = new OleDbParameter[8]{
				new OleDbParameter("@CMName", OleDbType.VarChar,100),
				new OleDbParameter("@DaySpan", OleDbType.SmallInt,2),
				new OleDbParameter("@HourSpan", OleDbType.SmallInt,2),
				new OleDbParameter("@MinuteSpan", OleDbType.Integer,4),
				new OleDbParameter("@CreateTime", OleDbType.Date),
				new OleDbParameter("@ModifyTime", OleDbType.Date),
				new OleDbParameter("@CMState", OleDbType.SmallInt,2),
				new OleDbParameter("@Id", OleDbType.Integer,4)
			};
            param[0].Value = model.CMName;
            param[1].Value = model.DaySpan;
            param[2].Value = model.HourSpan;
            param[3].Value = model.MinuteSpan;
            param[4].Value = model.CreateTime;
            param[5].Value = model.ModifyTime;
            param[6].Value = model.CMState;
            param[7].Value = model.Id;
            if (this.ExecuteNonQuery(sqlConn, strsql, DB.ReadAndWrite, param) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 按指定bit字段，更新布尔值
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="fieldName"></param>
        /// <param name="setValue"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateBitField(string sqlConn, string fieldName, bool setValue, int id)
        {
            // fieldName is pasted into the statement text exactly as given, so it must be a real
            // ProCompMain column name, bracketed if needed; only the value and the Id travel as
            // parameters. The bool is sent through an Integer parameter.
            string strsql = string.Format("update ProCompMain set {0} = @SetValue where [Id]=@Id", fieldName);
            OleDbParameter[] param = new OleDbParameter[2]{
				new OleDbParameter("@SetValue", OleDbType.Integer,1),
				new OleDbParameter("@Id", OleDbType.Integer,4)
			};
            param[0].Value = setValue;
            param[1].Value = id;
            if (this.ExecuteNonQuery(sqlConn, strsql, DB.ReadAndWrite, param) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Removes the row with the given Id. Returns true only when a row was actually deleted, so
        /// an unknown Id gives false.
        /// </summary>
        public virtual bool Delete(string sqlConn, int id)
        {
            string strsql = "delete from ProCompMain where [Id]=@Id";

            OleDbParameter[] param = new OleDbParameter[1]{
				new OleDbParameter("@Id", OleDbType.Integer) 
			};
            param[0].Value = id;
            if (this.ExecuteNonQuery(sqlConn, strsql, DB.ReadAndWrite, param) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the first row that matches the Id into a new model, or returns null when no row
        /// matches.
        /// </summary>
        public virtual ModProCompMain GetModel(string sqlConn, int id)
        {
            string strsql = "select * from ProCompMain where [Id]=@Id";

            OleDbParameter[] param = new OleDbParameter[1]{
				new OleDbParameter("@Id", OleDbType.Integer) 
			};
            param[0].Value = id;
            using (OleDbDataReader reader = this.ExecuteReader(sqlConn, strsql, param))
            {
                ModProCompMain model = null;

                if (reader.Read())
                {
                    model = new ModProCompMain();
                    // Each nullable column is copied only when it is not DBNull, so the model
                    // keeps its default otherwise. Values are parsed from their text form, for
                    // example "3" becomes 3.
                    if (reader["Id"] != DBNull.Value)
                    {
                        model.Id = int.Parse(reader["Id"].ToString());
                    }
                    // There is no DBNull check here: a null CMName becomes an empty string,
                    // because DBNull.ToString returns an empty string.
                    model.CMName = reader["CMName"].ToString();
                    if (reader["DaySpan"] != DBNull.Value)
                    {
                        model.DaySpan = short.Parse(reader["DaySpan"].ToString());
                    }
                    if (reader["HourSpan"] != DBNull.Value)
                    {
                        model.HourSpan = short.Parse(reader["HourSpan"].ToString());
                    }
                    if (reader["MinuteSpan"] != DBNull.Value)
                    {
                        model.MinuteSpan = int.Parse(reader["MinuteSpan"].ToString());
                    }
                    if (reader["CreateTime"] != DBNull.Value)
                    {
                        model.CreateTime = DateTime.Parse(reader["CreateTime"].ToString());
                    }
                    if (reader["ModifyTime"] != DBNull.Value)
                    {
                        model.ModifyTime = DateTime.Parse(reader["ModifyTime"].ToString());
                    }
                    if (reader["CMState"] != DBNull.Value)
                    {
                        model.CMState = short.Parse(reader["CMState"].ToString());
                    }
                }
                reader.Close();

                return model;
            }
        }

        /// <summary>
        /// 查询内容
        /// </summary>
        /// <param name="top">0 无限制</param>
        /// <param name="col">col为空则查询所有字段</param>
        /// <param name="where">where 不带 where 关键字; where为空则不判断条件</param>
        /// <param name="orderby">order by 不带 order by</param>
        /// <returns></returns>
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            string topStr = "";
            // A negative top is treated like 0, which means no row limit.
            if (top < 0) { top = 0; }
            if (top > 0)
            {
                topStr = " top " + top.ToString();
            }
            if (string.IsNullOrEmpty(col))
            {
                col = "*";
            }
            // The keywords are added here, so callers pass only the condition and the sort text. A
            // null or empty fragment adds nothing to the query.
            if (!string.IsNullOrEmpty(where))
            {
                where = " where " + where;
            }
            if (!string.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }
            // Example: top=10, col="", where="CMState=1" and orderby="Id desc" give "select  top
            // 10 * from ProCompMain  where CMState=1  order by Id desc". The top clause goes
            // before the column list because it is argument {3}.
            string strsql = string.Format("select {3} {0} from ProCompMain {1} {2}", col, where, orderby, topStr);
            // Only the first table of the result set is returned.
            DataTable dt = this.ExecuteDataset(sqlConn, strsql).Tables[0];
            return dt;
        }

        #endregion - Public Method -
    }
}
