/*
 * Stores and loads rows of the MeDataMain table, each found by its Id, converting between columns
 * and ModMeDataMain objects through parameterized OleDb commands. Every method takes the
 * connection string first, builds its SQL and parameter array locally and hands them to inherited
 * helpers: ExecuteScalar for the insert that returns a new id, ExecuteNonQuery for writes that
 * report success as a bool, ExecuteReader for one model and ExecuteDataset for a filtered table.
 * No state is kept between calls, so the methods can be called in any order. The two insert
 * methods write different column sets, and only AddNoReturn includes ReadChlNum.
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
//DalMeDataMain-读库数据主记录表
//2014-05-08 12:23:21
//</summary>
namespace Dal
{
    namespace Base.MeterCfg
    {
        /// <summary>
        /// Abstract, so a usable object comes from Instance or another subclass rather than from
        /// this type itself.
        /// </summary>
        public abstract class DalMeDataMain:MeterCfgBase
        {
            #region Construct
            public DalMeDataMain() { }
            /// <summary>
            /// Hands the connection type to MeterCfgBase; the parameterless constructor leaves the
            /// base class to set its own.
            /// </summary>
            public DalMeDataMain(ESqlConnType eSqlConnType):base(eSqlConnType){ }
            /// <summary>
            /// Builds a fresh Dal.MeterCfg.DalMeDataMain on every call, with no caching, through
            /// its parameterless constructor.
            /// </summary>
            public static Dal.MeterCfg.DalMeDataMain Instance()
            {
                return new Dal.MeterCfg.DalMeDataMain();
            }
            #endregion Construct

            #region Method

            #region Add
            /// <summary>
            /// 新增加一条数据,如果需要返回插入行ID,则调用
            /// </summary>
            public virtual int Add(string sqlConn,ModMeDataMain model)
            {
                // The insert and the SCOPE_IDENTITY select run as one batch, so the id read back
                // is the identity created by this insert's scope. ReadChlNum is not among these
                // columns, so the row gets whatever the table gives it by itself.
                string sqlStr = @"insert into MeDataMain ([RecordName],[MeDataCfgMainId],[AllBeginTime],[AllEndTime],[GridColor],[BackColor],[XGrid],[YGrid],[ShowGrid],[InterVal],[AMState],[DelTime])values(@RecordName,@MeDataCfgMainId,@AllBeginTime,@AllEndTime,@GridColor,@BackColor,@XGrid,@YGrid,@ShowGrid,@InterVal,@AMState,@DelTime);select SCOPE_IDENTITY() as InsertId";
                        // OleDb binds parameters by position, so the twelve entries must keep the
                        // order of the placeholders in the SQL text; RecordName is limited to 100
                        // characters and DelTime is passed as text of up to 50.
                        OleDbParameter[] parameters = {
					        new OleDbParameter("@RecordName",OleDbType.VarChar,100),
					        new OleDbParameter("@MeDataCfgMainId",OleDbType.SmallInt,2),
					        new OleDbParameter("@AllBeginTime",OleDbType.Date),
					        new OleDbParameter("@AllEndTime",OleDbType.Date),
					        new OleDbParameter("@GridColor",OleDbType.Integer,4),
					        new OleDbParameter("@BackColor",OleDbType.Integer,4),
					        new OleDbParameter("@XGrid",OleDbType.Integer,4),
					        new OleDbParameter("@YGrid",OleDbType.Integer,4),
					        new OleDbParameter("@ShowGrid",OleDbType.Integer,4),
					        new OleDbParameter("@InterVal",OleDbType.Integer,4),
					        new OleDbParameter("@AMState",OleDbType.SmallInt,2),
					        new OleDbParameter("@DelTime",OleDbType.VarChar,50)};
					        parameters[0].Value =model.RecordName;
					        parameters[1].Value =model.MeDataCfgMainId;
					        parameters[2].Value =model.AllBeginTime;
					        parameters[3].Value =model.AllEndTime;
					        parameters[4].Value =model.GridColor;
					        parameters[5].Value =model.BackColor;
					        parameters[6].Value =model.XGrid;
					        parameters[7].Value =model.YGrid;
					        parameters[8].Value =model.ShowGrid;
					        parameters[9].Value =model.InterVal;
					        parameters[10].Value =model.AMState;
					        parameters[11].Value =model.DelTime;
					        object obj = ExecuteScalar(sqlConn, sqlStr, DB.ReadAndWrite,parameters);
		            // A null scalar gives 0; otherwise the value is turned into text and parsed,
		            // so an identity of 27 returns 27, and anything that does not print as a plain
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
            public virtual bool AddNoReturn(string sqlConn, ModMeDataMain model)
            {

                // Unlike Add, this insert also writes ReadChlNum and returns no id, only whether a
                // row was written.
                string sqlStr = @"insert into MeDataMain ([RecordName],[MeDataCfgMainId],[AllBeginTime],[AllEndTime],[GridColor],[BackColor],[XGrid],[YGrid],[ShowGrid],[InterVal],[AMState],[DelTime],[ReadChlNum])values(@RecordName,@MeDataCfgMainId,@AllBeginTime,@AllEndTime,@GridColor,@BackColor,@XGrid,@YGrid,@ShowGrid,@InterVal,@AMState,@DelTime,@ReadChlNum)";
                        // Thirteen parameters in placeholder order, with ReadChlNum last to match
                        // its position in the column list.
                        OleDbParameter[] parameters = {
					        new OleDbParameter("@RecordName",OleDbType.VarChar,100),
					        new OleDbParameter("@MeDataCfgMainId",OleDbType.SmallInt,2),
					        new OleDbParameter("@AllBeginTime",OleDbType.Date),
					        new OleDbParameter("@AllEndTime",OleDbType.Date),
					        new OleDbParameter("@GridColor",OleDbType.Integer,4),
					        new OleDbParameter("@BackColor",OleDbType.Integer,4),
					        new OleDbParameter("@XGrid",OleDbType.Integer,4),
					        new OleDbParameter("@YGrid",OleDbType.Integer,4),
					        new OleDbParameter("@ShowGrid",OleDbType.Integer,4),
					        new OleDbParameter("@InterVal",OleDbType.Integer,4),
					        new OleDbParameter("@AMState",OleDbType.SmallInt,2),
					        new OleDbParameter("@DelTime",OleDbType.VarChar,50),
					        new OleDbParameter("@ReadChlNum",OleDbType.Integer)};
					        parameters[0].Value =model.RecordName;
					        parameters[1].Value =model.MeDataCfgMainId;
					        parameters[2].Value =model.AllBeginTime;
					        parameters[3].Value =model.AllEndTime;
					        parameters[4].Value =model.GridColor;
					        parameters[5].Value =model.BackColor;
					        parameters[6].Value =model.XGrid;
					        parameters[7].Value =model.YGrid;
					        parameters[8].Value =model.ShowGrid;
					        parameters[9].Value =model.InterVal;
					        parameters[10].Value =model.AMState;
					        parameters[11].Value =model.DelTime;
					        parameters[12].Value =model.ReadChlNum;

                        // True when at least one row was affected, false when none was.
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
            public virtual bool Update(string sqlConn, ModMeDataMain model)
            {

                // Every column written by Add is overwritten, and ReadChlNum is left unchanged;
                // the row is chosen by the @Id parameter.
                string sqlStr = @"update MeDataMain set [RecordName] = @RecordName ,[MeDataCfgMainId] = @MeDataCfgMainId ,[AllBeginTime] = @AllBeginTime ,[AllEndTime] = @AllEndTime ,[GridColor] = @GridColor ,[BackColor] = @BackColor ,[XGrid] = @XGrid ,[YGrid] = @YGrid ,[ShowGrid] = @ShowGrid ,[InterVal] = @InterVal ,[AMState] = @AMState ,[DelTime] = @DelTime  where [Id]=@Id";
                        // @Id is the thirteenth entry because its placeholder comes after all SET
                        // values in the text; moving it would bind the wrong values under
                        // positional binding.
                        OleDbParameter[] parameters = {
					        new OleDbParameter("@RecordName",OleDbType.VarChar,100),
					        new OleDbParameter("@MeDataCfgMainId",OleDbType.SmallInt,2),
					        new OleDbParameter("@AllBeginTime",OleDbType.Date),
					        new OleDbParameter("@AllEndTime",OleDbType.Date),
					        new OleDbParameter("@GridColor",OleDbType.Integer,4),
					        new OleDbParameter("@BackColor",OleDbType.Integer,4),
					        new OleDbParameter("@XGrid",OleDbType.Integer,4),
					        new OleDbParameter("@YGrid",OleDbType.Integer,4),
					        new OleDbParameter("@ShowGrid",OleDbType.Integer,4),
					        new OleDbParameter("@InterVal",OleDbType.Integer,4),
					        new OleDbParameter("@AMState",OleDbType.SmallInt,2),
					        new OleDbParameter("@DelTime",OleDbType.VarChar,50),
					        new OleDbParameter("@Id",OleDbType.Integer,4)};
					        parameters[0].Value =model.RecordName;
					        parameters[1].Value =model.MeDataCfgMainId;
					        parameters[2].Value =model.AllBeginTime;
					        parameters[3].Value =model.AllEndTime;
					        parameters[4].Value =model.GridColor;
					        parameters[5].Value =model.BackColor;
					        parameters[6].Value =model.XGrid;
					        parameters[7].Value =model.YGrid;
					        parameters[8].Value =model.ShowGrid;
					        parameters[9].Value =model.InterVal;
					        parameters[10].Value =model.AMState;
					        parameters[11].Value =model.DelTime;
					        // model.Id selects the row, so a model whose Id is still at its
					        // default updates no existing row and the method returns false.
					        parameters[12].Value =model.Id;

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
                // The field name becomes part of the SQL, so only one word of letters, digits or
                // underscores, optionally in square brackets, is accepted; "[ShowGrid]" passes,
                // while an empty name or a name with spaces or punctuation returns false before
                // any database call.
                if (string.IsNullOrEmpty(fieldName) || !Regex.IsMatch(fieldName, @"^\[?\w+\]?$"))
                {
                    return false;
                }

                // Only the column name is formatted into the text; the new value and the row Id
                // remain parameters.
                string sqlStr = string.Format(@"update MeDataMain set {0} = @SetValue where [Id]=@Id", fieldName);
                    OleDbParameter[] parameters = {
					        new OleDbParameter("@SetValue",OleDbType.Integer,1),
					        new OleDbParameter("@Id",OleDbType.Integer,4)};
                    // The bool goes unchanged into a parameter declared Integer with size 1.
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
            /// Deletes by the row's own Id, so at most the one row with that key is affected; false
            /// means no row had it.
            /// </summary>
            public virtual bool Delete(string sqlConn,int id)
            {

                string sqlStr = @"delete from MeDataMain where [Id]=@Id";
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
            /// Returns null when no row has this Id; otherwise the first row read is mapped.
            /// </summary>
            public virtual ModMeDataMain GetModel(string sqlConn,int id)
            {

                string sqlStr = @"select * from MeDataMain where [Id]=@Id";
                        OleDbParameter[] parameters = {
					        new OleDbParameter("@Id",OleDbType.Integer)			};
                        parameters[0].Value = id;

                using (OleDbDataReader odr = ExecuteReader(sqlConn, sqlStr, parameters))
                {
                    ModMeDataMain model = null;
                    if (odr.Read())
                    {
                        model = new ModMeDataMain();
                        // Numeric and date columns are assigned only when not DBNull, so a null
                        // column leaves the property at its default.
                        if (odr["Id"] != DBNull.Value)
                        {
                            // Values pass through their text form and are parsed back, so each
                            // column's printed value must be acceptable to the matching Parse.
                            model.Id = int.Parse(odr["Id"].ToString());
                        }
                        // RecordName, like DelTime below, is assigned through ToString without a
                        // DBNull check.
                        model.RecordName = odr["RecordName"].ToString();
                        if (odr["MeDataCfgMainId"] != DBNull.Value)
                        {
                            model.MeDataCfgMainId = short.Parse(odr["MeDataCfgMainId"].ToString());
                        }
                        if (odr["AllBeginTime"] != DBNull.Value)
                        {
                            // DateTime.Parse reads what ToString wrote, so the round trip depends
                            // on both using the same current culture.
                            model.AllBeginTime = DateTime.Parse(odr["AllBeginTime"].ToString());
                        }
                        if (odr["AllEndTime"] != DBNull.Value)
                        {
                            model.AllEndTime = DateTime.Parse(odr["AllEndTime"].ToString());
                        }
                        if (odr["GridColor"] != DBNull.Value)
                        {
                            model.GridColor = int.Parse(odr["GridColor"].ToString());
                        }
                        if (odr["BackColor"] != DBNull.Value)
                        {
                            model.BackColor = int.Parse(odr["BackColor"].ToString());
                        }
                        if (odr["XGrid"] != DBNull.Value)
                        {
                            model.XGrid = int.Parse(odr["XGrid"].ToString());
                        }
                        if (odr["YGrid"] != DBNull.Value)
                        {
                            model.YGrid = int.Parse(odr["YGrid"].ToString());
                        }
                        if (odr["ShowGrid"] != DBNull.Value)
                        {
                            model.ShowGrid = int.Parse(odr["ShowGrid"].ToString());
                        }
                        if (odr["InterVal"] != DBNull.Value)
                        {
                            model.InterVal = int.Parse(odr["InterVal"].ToString());
                        }
                        if (odr["AMState"] != DBNull.Value)
                        {
                            model.AMState = short.Parse(odr["AMState"].ToString());
                        }
                        // ReadChlNum is not read here, so a model loaded by this method keeps its
                        // default for that property.
                        model.DelTime = odr["DelTime"].ToString();

                    }
                    // Closed before returning; the using block still disposes the reader if a
                    // Parse throws during mapping.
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
                // A negative top is clamped to zero, and zero adds no TOP clause, so all matching
                // rows are returned.
                string strTop = "";
                if (top < 0) top = 0;
                if (top > 0) strTop = " top " + top.ToString();
                if (string.IsNullOrEmpty(col)) col = "*";
                if (!string.IsNullOrEmpty(where)) where = " where " + where;
                if (!string.IsNullOrEmpty(orderby)) orderby = " order by " + orderby;
                // TOP is placed by {3} ahead of the column list; with top 5, col "Id,RecordName",
                // an empty where and orderby "Id", the text is select  top 5 Id,RecordName from
                // MeDataMain   order by Id. The where and orderby strings are inserted verbatim as
                // SQL.
                string sqlStr = string.Format("select {3} {0} from MeDataMain {1} {2}", col, where, orderby, strTop);

                // Only the first table of the returned DataSet is kept.
                DataTable dt = ExecuteDataset(sqlConn, sqlStr).Tables[0];
                return dt;
            }
            #endregion  GetList

            #endregion Method
        }
    }
}
