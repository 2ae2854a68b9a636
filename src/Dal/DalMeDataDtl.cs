/*
 * Maps rows of the MeDataDtl table to ModMeDataDtl objects and back through parameterized OleDb
 * commands. Every method takes the connection string as its first argument, builds its SQL and
 * parameter array locally and shares no state with the others. Writes go to the inherited
 * ExecuteScalar or ExecuteNonQuery, and the result comes back as an id or a bool. Reads use
 * ExecuteReader for a single model or ExecuteDataset for a filtered table. Update, Delete and
 * GetModel find rows by MeDataMainId, while UpdateBitField finds them by Id, so callers must pass
 * the matching key to each.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using Assistant;
using Model;
using Model.DB;
using Model.DB.MeterCfg;

//<summary>
//DalMeDataDtl-读库数据详细表
//2014-06-18 10:31:25
//</summary>
namespace Dal
{
    namespace Base.MeterCfg
    {
        /// <summary>
        /// Abstract, so callers get a working object through Instance or a subclass rather than by
        /// constructing this type directly.
        /// </summary>
        public abstract class DalMeDataDtl:MeterCfgBase
        {
            #region Construct
            public DalMeDataDtl(){}
            /// <summary>
            /// Passes the connection type to MeterCfgBase; the parameterless constructor passes
            /// nothing, so the base class keeps whatever it sets on its own.
            /// </summary>
            public DalMeDataDtl(ESqlConnType eSqlConnType):base(eSqlConnType){}
            /// <summary>
            /// Creates a new Dal.MeterCfg.DalMeDataDtl on every call with its parameterless
            /// constructor, with no caching, so no two callers share an instance.
            /// </summary>
            public static Dal.MeterCfg.DalMeDataDtl Instance()
            {
                return new Dal.MeterCfg.DalMeDataDtl();
            }
            #endregion Construct

            #region Method

            #region Add
            /// <summary>
            /// 增加一条数据
            /// </summary>
            public virtual int Add(string sqlConn,ModMeDataDtl model)
            {
                // The insert and the SCOPE_IDENTITY select run as one batch, so the identity read
                // back belongs to this insert's scope rather than to another session's insert.
                string sqlStr = @"insert into MeDataDtl ([MeDataMainId],[FileGetTypeId],[FileName],[HisChanNum],[BeginTime],[EndTime],[SaveDBInfoId],[TableName],[ADState])values(@MeDataMainId,@FileGetTypeId,@FileName,@HisChanNum,@BeginTime,@EndTime,@SaveDBInfoId,@TableName,@ADState);select SCOPE_IDENTITY() as InsertId";
                        // OleDb binds parameters by position, so this array must list values in
                        // exactly the order the placeholders appear in the SQL text; the declared
                        // sizes follow the column widths, for example up to 200 characters for
                        // FileName.
                        OleDbParameter[] parameters = {
					        new OleDbParameter("@MeDataMainId",OleDbType.Integer,4),
					        new OleDbParameter("@FileGetTypeId",OleDbType.SmallInt,2),
					        new OleDbParameter("@FileName",OleDbType.VarChar,200),
					        new OleDbParameter("@HisChanNum",OleDbType.SmallInt,2),
					        new OleDbParameter("@BeginTime",OleDbType.Date),
					        new OleDbParameter("@EndTime",OleDbType.Date),
					        new OleDbParameter("@SaveDBInfoId",OleDbType.Integer,4),
					        new OleDbParameter("@TableName",OleDbType.VarChar,100),
					        new OleDbParameter("@ADState",OleDbType.SmallInt,2)};
					        parameters[0].Value =model.MeDataMainId;
					        parameters[1].Value =model.FileGetTypeId;
					        parameters[2].Value =model.FileName;
					        parameters[3].Value =model.HisChanNum;
					        parameters[4].Value =model.BeginTime;
					        parameters[5].Value =model.EndTime;
					        parameters[6].Value =model.SaveDBInfoId;
					        parameters[7].Value =model.TableName;
					        parameters[8].Value =model.ADState;
					        object obj = ExecuteScalar(sqlConn, sqlStr, DB.ReadAndWrite,parameters);
		            // A null scalar yields 0; any other result is turned into text and parsed, so
		            // an identity of 15 returns 15, while a value that does not print as a plain
		            // integer makes int.Parse throw.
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
            /// 新增加一条数据
            /// </summary>
            public virtual bool AddNoReturn(string sqlConn, ModMeDataDtl model)
            {

                // Same insert as Add but without the identity select, for callers that only need
                // to know whether a row was written.
                string sqlStr = @"insert into MeDataDtl ([MeDataMainId],[FileGetTypeId],[FileName],[HisChanNum],[BeginTime],[EndTime],[SaveDBInfoId],[TableName],[ADState])values(@MeDataMainId,@FileGetTypeId,@FileName,@HisChanNum,@BeginTime,@EndTime,@SaveDBInfoId,@TableName,@ADState)";
                        OleDbParameter[] parameters = {
					        new OleDbParameter("@MeDataMainId",OleDbType.Integer,4),
					        new OleDbParameter("@FileGetTypeId",OleDbType.SmallInt,2),
					        new OleDbParameter("@FileName",OleDbType.VarChar,200),
					        new OleDbParameter("@HisChanNum",OleDbType.SmallInt,2),
					        new OleDbParameter("@BeginTime",OleDbType.Date),
					        new OleDbParameter("@EndTime",OleDbType.Date),
					        new OleDbParameter("@SaveDBInfoId",OleDbType.Integer,4),
					        new OleDbParameter("@TableName",OleDbType.VarChar,100),
					        new OleDbParameter("@ADState",OleDbType.SmallInt,2)};
					        parameters[0].Value =model.MeDataMainId;
					        parameters[1].Value =model.FileGetTypeId;
					        parameters[2].Value =model.FileName;
					        parameters[3].Value =model.HisChanNum;
					        parameters[4].Value =model.BeginTime;
					        parameters[5].Value =model.EndTime;
					        parameters[6].Value =model.SaveDBInfoId;
					        parameters[7].Value =model.TableName;
					        parameters[8].Value =model.ADState;

                        // True when at least one row was affected; zero affected rows gives false
                        // rather than an exception.
                        if (ExecuteNonQuery(sqlConn, sqlStr, DB.ReadAndWrite, parameters) > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
            }
            #endregion Add

            #region Update
            /// <summary>
            /// 更新一条数据
            /// </summary>
            public virtual bool Update(string sqlConn, ModMeDataDtl model)
            {

                // The WHERE value is appended as text from model.MeDataMainId, so every detail row
                // sharing that MeDataMainId receives the same values, and true is returned if any
                // one of them changed.
                string sqlStr = @"update MeDataDtl set [MeDataMainId] = @MeDataMainId ,[FileGetTypeId] = @FileGetTypeId ,[FileName] = @FileName ,[HisChanNum] = @HisChanNum ,[BeginTime] = @BeginTime ,[EndTime] = @EndTime ,[SaveDBInfoId] = @SaveDBInfoId ,[TableName] = @TableName ,[ADState] = @ADState  where [MeDataMainId]=" + model.MeDataMainId.ToString();
                        // Only the nine SET values are parameters, in SET-list order; the WHERE
                        // key is already part of the text.
                        OleDbParameter[] parameters = {
					        new OleDbParameter("@MeDataMainId",OleDbType.Integer,4),
					        new OleDbParameter("@FileGetTypeId",OleDbType.SmallInt,2),
					        new OleDbParameter("@FileName",OleDbType.VarChar,200),
					        new OleDbParameter("@HisChanNum",OleDbType.SmallInt,2),
					        new OleDbParameter("@BeginTime",OleDbType.Date),
					        new OleDbParameter("@EndTime",OleDbType.Date),
					        new OleDbParameter("@SaveDBInfoId",OleDbType.Integer,4),
					        new OleDbParameter("@TableName",OleDbType.VarChar,100),
					        new OleDbParameter("@ADState",OleDbType.SmallInt,2)};
					        parameters[0].Value =model.MeDataMainId;
					        parameters[1].Value =model.FileGetTypeId;
					        parameters[2].Value =model.FileName;
					        parameters[3].Value =model.HisChanNum;
					        parameters[4].Value =model.BeginTime;
					        parameters[5].Value =model.EndTime;
					        parameters[6].Value =model.SaveDBInfoId;
					        parameters[7].Value =model.TableName;
					        parameters[8].Value =model.ADState;

                        if (ExecuteNonQuery(sqlConn, sqlStr, DB.ReadAndWrite, parameters) > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
            }

            /// <summary>
            /// 更新一条数据的位字段
            /// </summary>
            public bool UpdateBitField(string sqlConn, string fieldName, bool setValue, int id)
            {
                // The field name is spliced into the SQL, so only a single word of letters, digits
                // or underscores, optionally in square brackets, is accepted; "[ADState]" passes,
                // while an empty name or "ADState, Id" returns false without touching the
                // database.
                if (string.IsNullOrEmpty(fieldName) || !Regex.IsMatch(fieldName, @"^\[?\w+\]?$"))
                {
                    return false;
                }

                // The column comes from fieldName while the value and the row key stay parameters,
                // and the row here is chosen by Id, not by MeDataMainId.
                string sqlStr = string.Format(@"update MeDataDtl set {0} = @SetValue where [Id]=@Id", fieldName);
                    OleDbParameter[] parameters = {
					        new OleDbParameter("@SetValue",OleDbType.Integer,1),
					        new OleDbParameter("@Id",OleDbType.Integer,4)};
                    // The bool is assigned as is to a parameter declared Integer with size 1.
                    parameters[0].Value = setValue;
                    parameters[1].Value = id;

                        if (ExecuteNonQuery(sqlConn, sqlStr, DB.ReadAndWrite, parameters) > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
            }
            #endregion  Update

            #region Delete
            /// <summary>
            /// Deletes by MeDataMainId, so every detail row under that value is removed at once;
            /// true means at least one row went.
            /// </summary>
            public virtual bool Delete(string sqlConn,int id)
            {

                string sqlStr = @"delete from MeDataDtl where [MeDataMainId]=@Id";
                        OleDbParameter[] parameters = {
					        new OleDbParameter("@Id",OleDbType.Integer)
			                };
                        parameters[0].Value = id;

                        if (ExecuteNonQuery(sqlConn, sqlStr, DB.ReadAndWrite, parameters) > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
            }
            #endregion Delete

            #region GetModel
            /// <summary>
            /// Returns null when no row has this MeDataMainId; when several do, only the first row
            /// the reader yields is mapped.
            /// </summary>
            public virtual ModMeDataDtl GetModel(string sqlConn,int id)
            {

                string sqlStr = @"select * from MeDataDtl where [MeDataMainId]=@Id";
                        OleDbParameter[] parameters = {
					        new OleDbParameter("@Id",OleDbType.Integer)			};
                        parameters[0].Value = id;

                using (OleDbDataReader odr = ExecuteReader(sqlConn, sqlStr, parameters))
                {
                    ModMeDataDtl model = null;
                    if (odr.Read())
                    {
                        model = new ModMeDataDtl();
                        // Numeric and date columns are copied only when not DBNull, so a null
                        // column leaves the model property at its default.
                        if (odr["Id"] != DBNull.Value)
                        {
                            // Each value goes to text and is parsed back, so the column contents
                            // must print in a form the matching Parse accepts, or the call throws.
                            model.Id = int.Parse(odr["Id"].ToString());
                        }
                        if (odr["MeDataMainId"] != DBNull.Value)
                        {
                            model.MeDataMainId = int.Parse(odr["MeDataMainId"].ToString());
                        }
                        if (odr["FileGetTypeId"] != DBNull.Value)
                        {
                            model.FileGetTypeId = short.Parse(odr["FileGetTypeId"].ToString());
                        }
                        // Text columns skip the DBNull check and are assigned through ToString.
                        model.FileName = odr["FileName"].ToString();
                        if (odr["HisChanNum"] != DBNull.Value)
                        {
                            model.HisChanNum = short.Parse(odr["HisChanNum"].ToString());
                        }
                        if (odr["BeginTime"] != DBNull.Value)
                        {
                            // DateTime.Parse reads the text that ToString produced, so this round
                            // trip relies on both using the same current culture.
                            model.BeginTime = DateTime.Parse(odr["BeginTime"].ToString());
                        }
                        if (odr["EndTime"] != DBNull.Value)
                        {
                            model.EndTime = DateTime.Parse(odr["EndTime"].ToString());
                        }
                        if (odr["SaveDBInfoId"] != DBNull.Value)
                        {
                            model.SaveDBInfoId = int.Parse(odr["SaveDBInfoId"].ToString());
                        }
                        model.TableName = odr["TableName"].ToString();
                        if (odr["ADState"] != DBNull.Value)
                        {
                            model.ADState = short.Parse(odr["ADState"].ToString());
                        }

                    }
                    // Closes before returning; the using block still disposes the reader if a
                    // Parse call throws partway through mapping.
                    odr.Close();
                    return model;
                }
            }
            #endregion GetModel

            #region GetList 参数组合检索

            /// <summary>
            /// 获得数据列表
            /// </summary>
            public DataTable GetSelectList(String sqlConn, int top, string col, string where, string orderby)
            {
                // A negative top is clamped to zero, and zero adds no TOP clause, so either
                // returns every matching row.
                string strTop = "";
                if (top < 0) top = 0;
                if (top > 0) strTop = " top " + top.ToString();
                if (string.IsNullOrEmpty(col)) col = "*";
                if (!string.IsNullOrEmpty(where)) where = " where " + where;
                if (!string.IsNullOrEmpty(orderby)) orderby = " order by " + orderby;
                // Placeholder {3} comes first so TOP precedes the columns; with top 10, an empty
                // col, where "Id > 5" and orderby "Id desc", the text becomes select  top 10 *
                // from MeDataDtl  where Id > 5  order by Id desc. The where and orderby strings
                // are inserted verbatim as SQL.
                string sqlStr = string.Format("select {3} {0} from MeDataDtl {1} {2}", col, where, orderby, strTop);

                // Only the first table of the returned DataSet is used.
                DataTable dt = ExecuteDataset(sqlConn, sqlStr).Tables[0];
                return dt;
            }
            #endregion  GetList

            #endregion Method
        }
    }
}
