/*
 * Reads and writes rows of the MeGroupMain table through OleDb. Each public method builds one SQL
 * statement, binds values from a ModMeGroupMain or from plain arguments, and hands it with the
 * caller's connection string to the execute helpers inherited from MeterCfgBase. No state is kept
 * between calls, so the methods can run in any order; IsExist and GetMaxID are plain queries a
 * caller can run around Add or AddNoReturn. Writes report success as a bool, while reads return a
 * bool, an id, a model or a DataTable.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using Model.DB.MeterCfg;
using Dal.Base.MeterCfg;

namespace Dal.Base.MeterCfg
{
    /// <summary>
    /// 数据访问类:DalMeGroupMain
    /// </summary>
    public abstract class DalMeGroupMain : MeterCfgBase
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public DalMeGroupMain()
        { }
        /// <summary>
        /// Passes the connection kind on to MeterCfgBase; the parameterless constructor leaves that
        /// choice to the base.
        /// </summary>
        public DalMeGroupMain(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }
        /// <summary>
        /// 返回对象实体
        /// </summary>
        public static Dal.MeterCfg.DalMeGroupMain Instance()
        {
            // Builds a new object on every call, so no instance is shared between callers.
            return new Dal.MeterCfg.DalMeGroupMain();
        }

        #endregion  构造函数

        #region  ExtensionMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(string sqlConn, Model.DB.MeterCfg.ModMeGroupMain model)
        {
            string sql = "insert into MeGroupMain ([GroupName],[SpanTime],[IntervalMult],[ShowYModel])"
                          + "values(@GroupName,@SpanTime,@IntervalMult,@ShowYModel)";
            // OleDb binds parameters by position, not by name, so the array order must match the
            // placeholder order in sql; reordering either one puts values into the wrong columns.
            OleDbParameter[] paras = new OleDbParameter[]
            {
                new OleDbParameter("@GroupName",OleDbType.VarChar),new OleDbParameter("@SpanTime",OleDbType.Integer),new OleDbParameter("@IntervalMult",OleDbType.Integer),new OleDbParameter("@ShowYModel",OleDbType.Integer)}
            ;
            paras[0].Value = model.GroupName;
            paras[1].Value = model.SpanTime;
            paras[2].Value = model.IntervalMult;
            paras[3].Value = model.ShowYModel;
            object obj = ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, paras);
                 if (obj == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
        }

        /// <summary>
        /// 是否存在有重复的方案名称
        /// </summary>
        public virtual bool IsExist(string sqlConn, string GroupName)
        {
            // Counts rows whose name matches exactly; the scalar from ExecuteScalar is cast
            // straight to int, and any count above zero means the name is already taken.
            string sql = "select count(GroupName) from MeGroupMain where [GroupName]=@GroupName";
            OleDbParameter[] paras = new OleDbParameter[] { new OleDbParameter("@GroupName", OleDbType.VarChar) };
            paras[0].Value = GroupName;
            int cmdresult = (int)ExecuteScalar(sqlConn, sql, DB.ReadAndWrite, paras);
            if (cmdresult > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
 
      
        }

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public virtual int GetMaxID(string sqlConn)
        {
            string sql = "select Max(Id) from MeGroupMain";
            // Returns the parsed first column of the first row, and -1 only when the result table
            // has no rows at all.
            DataTable dt = ExecuteDataset(sqlConn, sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                return int.Parse(dt.Rows[0][0].ToString());
            }
            else
            {
                return (-1);
            }
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool AddNoReturn(string sqlConn, Model.DB.MeterCfg.ModMeGroupMain model)
        {
            string sql = "insert into MeGroupMain ([GroupName],[MeDataMainId],[ShowBeginTime],[ShowEndTime],[SpanTime],[SpanTimeTypeId],[IntervalMult],[ShowYModel])"
                          + "values(@GroupName,@MeDataMainId,@ShowBeginTime,@ShowEndTime,@SpanTime,@SpanTimeTypeId,@IntervalMult,@ShowYModel)";
            // Same positional rule as in Add: the entries follow the column list of the insert,
            // with sizes of 100 characters for the name and 4- or 2-byte widths for the numbers.
            OleDbParameter[] paraArray = new OleDbParameter[]
            {
                new OleDbParameter("@GroupName",OleDbType.VarChar,100),
                    new OleDbParameter("@MeDataMainId",OleDbType.Integer,4),
                    new OleDbParameter("@ShowBeginTime",OleDbType.Date),
                    new OleDbParameter("@ShowEndTime",OleDbType.Date),
                    new OleDbParameter("@SpanTime",OleDbType.SmallInt,2),
                    new OleDbParameter("@SpanTimeTypeId",OleDbType.Integer,4),
                    new OleDbParameter("@IntervalMult",OleDbType.Integer,4),
                    new OleDbParameter("@ShowYModel",OleDbType.SmallInt,2)                  
            };
            // The model carries no data row, times or span type: those columns stay empty, as Add
            // leaves them.
            paraArray[0].Value = model.GroupName;
            paraArray[1].Value = DBNull.Value;
            paraArray[2].Value = DBNull.Value;
            paraArray[3].Value = DBNull.Value;
            paraArray[4].Value = model.SpanTime;
            paraArray[5].Value = DBNull.Value;
            paraArray[6].Value = model.IntervalMult;
            paraArray[7].Value = model.ShowYModel;

            // True when at least one row was inserted; zero affected rows gives false.
            if (ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, paraArray) > 0)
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
        public virtual bool Update(string sqlConn, Model.DB.MeterCfg.ModMeGroupMain model)
        {
            // Rewrites every column of the row matched by Id; MeDataMainId, both show times and
            // SpanTimeTypeId are written as null below, so an update clears whatever those columns
            // held.
            string sql = "update MeGroupMain set "
                            + "[GroupName] = @GroupName ,[MeDataMainId] = @MeDataMainId ,[ShowBeginTime] = @ShowBeginTime ,[ShowEndTime] = @ShowEndTime ,[SpanTime] = @SpanTime ,[SpanTimeTypeId] = @SpanTimeTypeId ,[IntervalMult] = @IntervalMult ,[ShowYModel] = @ShowYModel "
                            + " where [Id]=@Id";
            OleDbParameter[] paraArray = new OleDbParameter[]
            {
                    new OleDbParameter("@GroupName",OleDbType.VarChar,100),
                    new OleDbParameter("@MeDataMainId",OleDbType.Integer,4),
                    new OleDbParameter("@ShowBeginTime",OleDbType.Date),
                    new OleDbParameter("@ShowEndTime",OleDbType.Date),
                    new OleDbParameter("@SpanTime",OleDbType.SmallInt,2),
                    new OleDbParameter("@SpanTimeTypeId",OleDbType.Integer,4),
                    new OleDbParameter("@IntervalMult",OleDbType.Integer,4),
                    new OleDbParameter("@ShowYModel",OleDbType.SmallInt,2),
                    new OleDbParameter("@Id",OleDbType.Integer,4)
                                 
            };
            paraArray[0].Value = model.GroupName;
            paraArray[1].Value = DBNull.Value;
            paraArray[2].Value = DBNull.Value;
            paraArray[3].Value = DBNull.Value;
            paraArray[4].Value = model.SpanTime;
            paraArray[5].Value = DBNull.Value;
            paraArray[6].Value = model.IntervalMult;
            paraArray[7].Value = model.ShowYModel;
            // Id goes last because its placeholder is the last one in the statement, inside the
            // where clause; positional binding depends on that.
            paraArray[8].Value = model.Id;
            // False when no row has the given Id, since nothing is affected.
            if (ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, paraArray) > 0)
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
        public bool UpdateBitField(string sqlConn, string fieldName, bool setValue, int id)
        {
            // A column name cannot be sent as a parameter, so it is put into the SQL text; first
            // surrounding spaces and square brackets are stripped, so " [IsShow] " becomes
            // "IsShow".
            string column = (fieldName ?? "").Trim().Trim('[', ']');
            // A null or empty name, or one holding any character other than a letter, digit or
            // underscore, returns false before any SQL is built or run.
            if (column.Length == 0 || !column.All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
            {
                return false;
            }
            // Brackets are added back here, so the checked name always reaches the statement as a
            // quoted identifier.
            string sql = string.Format("update MeGroupMain set [{0}] = @SetValue", column)
                            + " where [Id]=@Id";
            OleDbParameter[] paraArray = new OleDbParameter[]
            {
                new OleDbParameter("@SetValue",OleDbType.Integer,1),
                new OleDbParameter("@Id",OleDbType.Integer,4)
                                 
            };
            // The bool is placed in a parameter declared as OleDbType.Integer.
            paraArray[0].Value = setValue;
            paraArray[1].Value = id;
            if (ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, paraArray) > 0)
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
            // An id that matches no row gives false rather than an exception, because zero rows
            // are affected.
            string sql = "delete from MeGroupMain where [Id]=@Id";
            OleDbParameter[] paraArray = new OleDbParameter[]
            {
                new OleDbParameter("@Id",OleDbType.Integer)

            };
            paraArray[0].Value = id;
            if (ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, paraArray) > 0)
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
        public virtual ModMeGroupMain GetModel(string sqlConn, int id)
        {
            string sql = "select * from MeGroupMain where [Id]=@Id";
            OleDbParameter[] paraArray = new OleDbParameter[]
            {
                new OleDbParameter("@Id",OleDbType.Integer)

            };
            paraArray[0].Value = id;
            // The using block disposes the reader even if Read throws.
            using (OleDbDataReader dr = ExecuteReader(sqlConn, sql, paraArray))
            {
                // Stays null when no row matches id, so callers must check for null before use.
                ModMeGroupMain model = null;
                if (dr.Read())
                {
                    model = new ModMeGroupMain();
                }
                dr.Close();
                return model;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetSelectList(string sqlConn, int top, string col, string @where, string orderby)
        {
            string topStr = "";
            // A negative top is treated like zero, which means no row limit is added.
            if (top < 0)
            {
                top = 0;
            }
            if (top > 0)
            {
                topStr = " top " + top.ToString();
            }
            if (string.IsNullOrEmpty(col))
            {
                col = "*";
            }
            // Empty or null where and orderby add no clause; non-empty ones are prefixed with
            // their keywords and passed into the SQL text exactly as given.
            if (!string.IsNullOrEmpty(where))
            {
                where = " where " + where;
            }

            if (!string.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }

            // Example: top 5, col null, where "GroupName='A'" and orderby "Id" give "select  top 5
            // * from MeGroupMain  where GroupName='A'  order by Id"; the extra spaces do no harm
            // to the statement.
            string strSql = string.Format("select {3} {0} from MeGroupMain {1} {2}", col, where, orderby, topStr);

            // Only the first table of the returned DataSet is used, since the statement is a
            // single select.
            DataTable dt = ExecuteDataset(sqlConn, strSql).Tables[0];

            return dt;
        }
        #endregion  ExtensionMethod
    }
}
