/*
 * Maps rows of the ReadHis table to and from ModReadHis objects. GetModel, Add, Update and
 * GetSelectList each work through the inherited helpers with a connection string. UpdateOnConn
 * instead reuses an OleDbCommand the caller already holds, so it runs on whatever connection that
 * command carries. The single-row lookup and both updates address a row by RecId rather than by
 * the Id column, so RecID is the key callers supply. Errors while mapping a read row come back as
 * null, and errors while executing UpdateOnConn come back as false, not as exceptions.
 */
using System;
using System.Data.OleDb;
using System.Data;
using Model.DB.ProjectCfg;

namespace Dal.Base.ProjectCfg
{
    /// <summary>
    /// 数据抄读（历史库）-历史
    /// </summary>
    public class DalReadHis : ProjectCfgBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DalReadHis() { }

        // <summary>
        /// 构造函数-连接类型
        /// </summary>
        /// <param name="eSqlConnType"></param>
        public DalReadHis(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {

        }

        /// <summary>
        /// 获得工程配置实例
        /// </summary>
        /// <returns></returns>
        public static Dal.ProjectCfg.DalReadHis Instance()
        {
            // Creates a new Dal.ProjectCfg.DalReadHis on every call; nothing is cached.
            return new Dal.ProjectCfg.DalReadHis();
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual ModReadHis GetModel(string sqlConn, int id)
        {
            // The filter is on RecId, so id here is a RecID value, not the row's Id column; only
            // the first matching row is mapped.
            string strSql = "select * from ReadHis where [RecId]=@Id";
            OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)};
            parameters[0].Value = id;

            using (OleDbDataReader sdr = ExecuteReader(sqlConn, strSql, parameters))
            {
                ModReadHis model = null;
                // Any parse failure below, such as a non-numeric ReadState, is caught and turned
                // into null. That is the same result as when no row matches, so callers cannot
                // tell the two cases apart.
                try
                {
                    if (sdr.Read())
                    {
                        model = new ModReadHis();
                        if (sdr["Id"] != DBNull.Value)
                        {
                            model.Id = int.Parse(sdr["Id"].ToString());
                        }
                        if (sdr["RecID"] != DBNull.Value)
                        {
                            model.RecID = int.Parse(sdr["RecID"].ToString());
                        }
                        if (sdr["StartTime"] != DBNull.Value)
                        {
                            // StartTime and EndTime are kept as strings, exactly as the provider
                            // formats the stored value.
                            model.StartTime = sdr["StartTime"].ToString();
                        }
                        if (sdr["EndTime"] != DBNull.Value)
                        {
                            model.EndTime = sdr["EndTime"].ToString();
                        }
                        if (sdr["ReadState"] != DBNull.Value)
                        {
                            model.ReadState = int.Parse(sdr["ReadState"].ToString());
                        }
                        if (sdr["ChNumber"] != DBNull.Value)
                        {
                            model.ChNumber = int.Parse(sdr["ChNumber"].ToString());
                        }
                        if (sdr["CurrentChl"] != DBNull.Value)
                        {
                            model.CurrentChl = int.Parse(sdr["CurrentChl"].ToString());
                        }
                        if (sdr["Percent"] != DBNull.Value)
                        {
                            // Percent is parsed from the column's string form with the current
                            // culture's number format, so "37.5" becomes 37.5 where the dot is the
                            // decimal separator.
                            model.Percent = double.Parse(sdr["Percent"].ToString());
                        }
                        if (sdr["ReadRealDataState"] != DBNull.Value)
                        {
                            model.ReadRealDataState = int.Parse(sdr["ReadRealDataState"].ToString());
                        }
                        if (sdr["ReadCycle"] != DBNull.Value)
                        {
                            model.ReadCycle = int.Parse(sdr["ReadCycle"].ToString());
                        }
                        if (sdr["CustomRevInv"] != DBNull.Value)
                        {
                            // The column is named CustomRevInv while the model property is
                            // CustomRecInv; both spellings are used as they stand throughout this
                            // class.
                            model.CustomRecInv = int.Parse(sdr["CustomRevInv"].ToString());
                        }
                    }
                    sdr.Close();
                    return model;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(string sqlConn, ModReadHis model)
        {
            string strSql = "insert into ReadHis (";
            strSql += "[RecID],[StartTime],[EndTime],[ReadState],[ChNumber],[CurrentChl],[Percent],[ReadRealDataState],[ReadCycle],[CustomRevInv])";
            strSql += "values (";
            strSql += "@RecID,@StartTime,@EndTime,@ReadState,@ChNumber,@CurrentChl,@Percent,@ReadRealDataState,@ReadCycle,@CustomRevInv)";
            // Parameters bind by position, so this array must follow the VALUES order: ten
            // parameters for ten columns. Id is left out of the column list, so the insert never
            // sets it.
            OleDbParameter[] parameters = {
					new OleDbParameter("@RecID", OleDbType.Integer,4),
					new OleDbParameter("@StartTime", OleDbType.VarChar),
					new OleDbParameter("@EndTime", OleDbType.VarChar),
					new OleDbParameter("@ReadState", OleDbType.Integer),//1-等待2-正在抄3-已完成
					new OleDbParameter("@ChNumber", OleDbType.Integer),
					new OleDbParameter("@CurrentChl", OleDbType.Integer),
					new OleDbParameter("@Percent", OleDbType.Double),//进度
                    new OleDbParameter("@ReadRealDataState", OleDbType.Integer),
                    new OleDbParameter("@ReadCycle", OleDbType.Integer),
                    new OleDbParameter("@CustomRevInv", OleDbType.Integer,4)};
            parameters[0].Value = model.RecID;
            parameters[1].Value = model.StartTime;
            parameters[2].Value = model.EndTime;
            parameters[3].Value = model.ReadState;
            parameters[4].Value = model.ChNumber;
            parameters[5].Value = model.CurrentChl;
            parameters[6].Value = model.Percent;
            parameters[7].Value = model.ReadRealDataState;
            parameters[8].Value = model.ReadCycle;
            parameters[9].Value = model.CustomRecInv;

            // Success is any affected-row count above zero.
            int rows = ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite, parameters);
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
        /// 修改信息
        /// </summary>
        public virtual bool Update(string sqlConn, ModReadHis model)
        {
            string strSql = "update ReadHis set ";
            // The ReadState placeholder is named @RecState. Only its position matters for binding,
            // and it is fourth in both the SET list and the parameter array, with @Id last in
            // both.
            strSql += "[StartTime] = @StartTime ,[EndTime] = @EndTime,[Percent] = @Percent ,[ReadState] = @RecState,[ReadRealDataState]=@ReadRealDataState,[ChNumber] = @ChNumber,[CurrentChl] = @CurrentChl,[ReadCycle] = @ReadCycle,[CustomRevInv] = @CustomRevInv";
            strSql += " where [RecId]=@Id";
            OleDbParameter[] parameters = {
					new OleDbParameter("@StartTime", OleDbType.VarChar,100),
					new OleDbParameter("@EndTime", OleDbType.VarChar,100),
					new OleDbParameter("@Percent", OleDbType.Double),
					new OleDbParameter("@RecState", OleDbType.Integer,4),
					new OleDbParameter("@ReadRealDataState", OleDbType.Integer,4),
					new OleDbParameter("@ChNumber", OleDbType.Integer,4),
					new OleDbParameter("@CurrentChl", OleDbType.Integer,4),
                    new OleDbParameter("@ReadCycle", OleDbType.Integer),
                    new OleDbParameter("@CustomRevInv", OleDbType.Integer,4),
                    new OleDbParameter("@Id", OleDbType.Integer,2)};
            parameters[0].Value = model.StartTime;
            parameters[1].Value = model.EndTime;
            parameters[2].Value = model.Percent;
            parameters[3].Value = model.ReadState;
            parameters[4].Value = model.ReadRealDataState;
            parameters[5].Value = model.ChNumber;
            parameters[6].Value = model.CurrentChl;
            parameters[7].Value = model.ReadCycle;
            parameters[8].Value = model.CustomRecInv;
            // The WHERE value is model.RecID, so Update changes the row for that RecID; model.Id
            // is not used, and RecID itself is never rewritten.
            parameters[9].Value = model.RecID;

            if (ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 得到数据按Sql语句
        /// </summary>
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            string strTop = "";
            if (top < 0) top = 0;
            // top is clamped as in the other select builders: 0 or less means no TOP clause, and 5
            // gives " top 5".
            if (top > 0)
                strTop = " top " + top.ToString();

            if (string.IsNullOrEmpty(col))
                col = "*";

            if (!string.IsNullOrEmpty(where))
                where = " where " + where;

            if (!string.IsNullOrEmpty(orderby))
                orderby = " order by " + orderby;



            // With top 5, col "RecID,Percent" and where "ReadState=2", this yields "select  top 5
            // RecID,Percent from ReadHis  where ReadState=2 ". An empty orderby adds nothing.
            string strSql = string.Format("select {3} {0} from ReadHis {1} {2}", col, where, orderby, strTop);
            DataTable dt = new DataTable();
            //打开连接读取
            dt = ExecuteDataset(sqlConn, strSql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 修改信息
        /// </summary>
        public virtual bool UpdateOnConn(OleDbCommand MyCom, ModReadHis model)
        {
            String strSql = "update ReadHis set ";
            // Numeric fields are written straight into the SQL text, for example ChNumber 8 gives
            // "[ChNumber] = 8", and only StartTime is a parameter. EndTime and CurrentChl are not
            // in this statement, so they keep their stored values, unlike in Update.
            strSql += "[ChNumber] = " + model.ChNumber.ToString() + ", [StartTime] = @StartTime, [Percent] = " + model.Percent.ToString() + " ,[ReadState] = " + model.ReadState.ToString() + ",[ReadRealDataState]=" + model.ReadRealDataState.ToString() + ",[ReadCycle] = " + model.ReadCycle.ToString() + ",[CustomRevInv] = " + model.CustomRecInv.ToString() + "";
            strSql += " where [RecId]=" + model.RecID.ToString() + "";

            // A null command returns false without touching the database.
            if (MyCom != null)
            {
                MyCom.CommandText = strSql;
                // Clearing drops parameters left on the reused command by an earlier call, so
                // @StartTime is the only parameter bound. A null StartTime is sent as an empty
                // string.
                MyCom.Parameters.Clear();
                MyCom.Parameters.AddWithValue("@StartTime", model.StartTime ?? string.Empty);
                try
                {
                    if (MyCom.ExecuteNonQuery() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    // On any execution error the command's connection is closed, so a caller
                    // reusing this command must reopen that connection before the next call.
                    MyCom.Connection.Close();
                    MyCom = null;
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

    }
}
