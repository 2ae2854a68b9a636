/*
 * Provides Access-database helpers for meter history storage. It checks for and creates per-meter
 * history tables holding an autoincrement ID, a text time stamp and one real column per channel.
 * It inserts sample rows through an open command the caller supplies, and reads history back by
 * time window, sampling interval and record count. History reads open the database named by the
 * view's ProPath joined to DBDiscPath through HIS_DB.GetSqlConn; the other methods take a
 * connection string. Times are stored and compared as formatted text, so ranges and ordering only
 * hold while stored values and filter strings share one format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using Dal.Base;
using Model.DB;
using Model.DB.MeterCfg;
using Model.Meter;

namespace Dal.MeterCfg
{
    public class DalPubOperate: Dal.Base.MeterCfg.DalPubOperate
    {
        public bool CheckTblIsExist(string sqlConn, string tblName)
        {
            // msysobjects is the Access system catalog, so any object type with this name counts,
            // not only tables.
            string sql = "select count(*) from msysobjects where name=? ";
            OleDbParameter[] pars = new OleDbParameter[] { new OleDbParameter("@name", tblName ?? string.Empty) };
            if ((int)this.ExecuteScalar(sqlConn, sql, DB.ReadAndWrite, pars) > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// 创建新表
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="iChanNum">通道数</param>
        /// <param name="saveTblName">表名</param>
        /// <returns></returns>
        public bool CreateMeterDBTbl(string sqlConn, int iChanNum, string saveTblName)
        {
            StringBuilder strfieldAI = new StringBuilder();
            // With zero channels the statement closes after the time column. Otherwise it ends in
            // a comma and the loop closes it after the last channel. For example, iChanNum 2 gives
            // ID AUTOINCREMENT, TIME varchar(50) NOT NULL, [DB1] real , [DB2] real ). A negative
            // iChanNum leaves the column list unclosed.
            if (iChanNum==0)
            {
                strfieldAI.Append("CREATE TABLE [" + saveTblName + "] (" + FIELD_CODE.ID + " AUTOINCREMENT," + FIELD_CODE.TIME + " varchar(50) NOT NULL)");               
            }
            else
            {
                strfieldAI.Append("CREATE TABLE [" + saveTblName + "] (" + FIELD_CODE.ID + " AUTOINCREMENT," + FIELD_CODE.TIME + " varchar(50) NOT NULL,");               
            }
            for (int i = 1; i <= iChanNum; i++)
            {
                strfieldAI.Append("[" + FIELD_CODE.DB + i.ToString() + "] real " + (i == iChanNum ? ")" : ","));               
            }
            // Only a negative count from ExecuteNonQuery produces false.
            if (this.ExecuteNonQuery(sqlConn,strfieldAI.ToString(),DB.ReadAndWrite, null) >= 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds one INSERT from a DataSave: the explicit Id, the quoted HISDate text, then
        /// Values[0] to Values[ChanCount-1] in channel columns 1 to ChanCount. The caller owns
        /// MyCom, its connection and any transaction it carries, so many rows can go through one
        /// open command.
        /// </summary>
        public bool InsertHDAData(OleDbCommand MyCom, string saveTblName, DataSave dataSave)
        {
            StringBuilder strfield = new StringBuilder();
            StringBuilder strItem = new StringBuilder();
            strfield.Append(FIELD_CODE.ID + "," + FIELD_CODE.TIME + ",");
            strItem.Append(dataSave.Id.ToString()  + ",'" + dataSave.HISDate + "',");
            uint i = 0;
            for (uint j = 0; j < dataSave.ChanCount; j++)
            {
                // i is the 1-based column number and j the 0-based value index; the last column
                // gets no trailing separator. For example, ChanCount 2 with Values 1.234 and 5
                // writes [DB1],[DB2] and 1.23,5.00.
                i = j + 1;
                strfield.Append("[" + FIELD_CODE.DB + i.ToString() + (i == dataSave.ChanCount ? "]" : "],"));
                strItem.Append(dataSave.Values[j].ToString("F2") + (i == dataSave.ChanCount ? "" : ","));             
            }

            MyCom.CommandText = "Insert into [" + saveTblName + "] (" + strfield.ToString() + ") values (" + strItem.ToString() + ")";
            MyCom.ExecuteNonQuery();
            // Returns true whenever ExecuteNonQuery does not throw; a failed insert reaches the
            // caller as an exception.
            return true;
        }

        /// <summary>
        /// Runs caller-built SQL on the caller's command, with the same true-or-throw result.
        /// </summary>
        public bool InsertHDAData(OleDbCommand MyCom, string Sql)
        {           
            MyCom.CommandText = Sql;
            MyCom.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Returns a connection that is already open, for example to back the command given to
        /// InsertHDAData; the caller must close or dispose it.
        /// </summary>
        public OleDbConnection GetOleDbConn(string sqlConn)
        {
            OleDbConnection Conn2 = new OleDbConnection(sqlConn);
            Conn2.Open();
            return Conn2;
        }

        public DataTable GetAllTbl(string sqlConn, string tblName)
        {
            string sSQLCMD = "select * from " + tblName;
            DataTable dtTtpdb = ExecuteDataset(sqlConn, sSQLCMD).Tables[0];
            return dtTtpdb;
        }


        #region 获取测试数据库名称
        /// <summary>
        /// 获取正在读取的测试数据库的Id和名称
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <returns></returns>
        public DataTable GetMeterDBName(string sqlConn)
        {
            // Returns Id and DBName of the ProjectDB rows referenced by ReadHis.RecID, keeping
            // only those with DBState 1 and ReadRealDataState not -1. A ProjectDB row referenced
            // by several ReadHis rows appears once per reference.
            string strSelectSQL = "SELECT ProjectDB.Id,ProjectDB.DBName FROM ReadHis INNER JOIN ProjectDB ON ReadHis.RecID = ProjectDB.Id where (DBState = 1 AND ReadRealDataState <> -1)";
            DataTable dtTtpdb = ExecuteDataset(sqlConn, strSelectSQL).Tables[0];            
            return dtTtpdb;
        }

        public DataTable GetAllMeterDBName(string sqlConn)
        {
            string strSelectSQL = "SELECT ProjectDB.Id,ProjectDB.DBName FROM ProjectDB";
            DataTable dtTtpdb = ExecuteDataset(sqlConn, strSelectSQL).Tables[0];
            return dtTtpdb;
        }
        #endregion


        /// <summary>
        /// 统计最新N条记录中最小时间
        /// </summary>
        /// <param name="vMeDataMain"></param>
        /// <param name="CountRecord"></param>
        /// <returns></returns>
        public DateTime getTopDateTime(ViewMeDataMain vMeDataMain, Int32 CountRecord)
        {
            try
            {
                string SqlString = string.Empty;
                // The inner query takes the CountRecord latest rows by time text, descending, and
                // the outer query picks the earliest of them. For example, times 10:00 to 10:09
                // with CountRecord 3 give 10:07.
                SqlString = "select top 1 "+FIELD_CODE.TIME+" from (select top " + CountRecord.ToString() + " " + FIELD_CODE.TIME + " from " + vMeDataMain.TableName + " order by "+FIELD_CODE.TIME+" desc)  order by " + FIELD_CODE.TIME + " asc ";
                // The view must be a ModMeDataMain at run time for the path cast. Any failure,
                // such as no rows or an unparsable time, ends in the catch and returns
                // DateTime.MinValue.
                return DateTime.Parse(this.ExecuteScalar(HIS_DB.GetSqlConn(((ModMeDataMain)vMeDataMain).ProPath + vMeDataMain.DBDiscPath), SqlString.ToString(),DB.ReadAndWrite, null).ToString());
            }
            catch
            {
                return DateTime.MinValue;
            }

        }

        public DateTime getTopDateTime(ViewMeDataMain vMeDataMain, DateTime dstart, Int32 CountRecord)
        {
            try
            {
                string SqlString = string.Empty;
                DateTime dtTime = DateTime.MinValue;
                // Looks backward from dstart at rows before dstart plus one second, so a row
                // stamped anywhere in that second is included. It keeps only rows whose ID_TEMP is
                // a multiple of IntervalTime, takes the latest CountRecord of them, and Min
                // returns the oldest. For example, IntervalTime 5 keeps ID_TEMP 0, 5, 10 and so
                // on.
                SqlString = "select Min(" + FIELD_CODE.TIME + ") from (select top " + CountRecord.ToString() + " " + FIELD_CODE.TIME + " from " + vMeDataMain.TableName + "  where "+FIELD_CODE.TIME+" < '" + dstart.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss.fff") + "' and [" + FIELD_CODE.ID_TEMP + "] MOD " + vMeDataMain.IntervalTime.ToString() + "=0 order by " + FIELD_CODE.TIME + " desc)";
                // The query runs twice: once to detect an empty aggregate, since Min over no rows
                // is NULL and maps to DateTime.MinValue, and once to parse the value.
                if (this.ExecuteScalar(HIS_DB.GetSqlConn(((ModMeDataMain)vMeDataMain).ProPath + vMeDataMain.DBDiscPath), SqlString.ToString(),DB.ReadAndWrite, null).ToString() == "")
                    return dtTime;
                return DateTime.Parse(this.ExecuteScalar(HIS_DB.GetSqlConn(((ModMeDataMain)vMeDataMain).ProPath + vMeDataMain.DBDiscPath), SqlString.ToString(),DB.ReadAndWrite, null).ToString());
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        public DateTime getTopNextDateTime(ViewMeDataMain vMeDataMain, DateTime dstart, Int32 CountRecord)
        {
            try
            {
                string SqlString = string.Empty;
                // Mirrors the backward lookup. It takes the first CountRecord rows strictly after
                // dstart at whole-second text, and Max returns the newest; no interval filter
                // applies. For example, rows each second from 10:00:01 with CountRecord 60 give
                // 10:01:00.
                SqlString = "select Max(" + FIELD_CODE.TIME + ") from (select top " + CountRecord.ToString() + " " + FIELD_CODE.TIME + " from " + vMeDataMain.TableName + "  where " + FIELD_CODE.TIME + " > '" + dstart.ToString("yyyy-MM-dd HH:mm:ss") + "' order by " + FIELD_CODE.TIME + " asc)";
                // Max over no rows comes back as DBNull and is reported as DateTime.MinValue.
                if (this.ExecuteScalar(HIS_DB.GetSqlConn(((ModMeDataMain)vMeDataMain).ProPath + vMeDataMain.DBDiscPath), SqlString.ToString(),DB.ReadAndWrite, null) == DBNull.Value)
                    return DateTime.MinValue;
                return DateTime.Parse(this.ExecuteScalar(HIS_DB.GetSqlConn(((ModMeDataMain)vMeDataMain).ProPath + vMeDataMain.DBDiscPath), SqlString.ToString(),DB.ReadAndWrite, null).ToString());
            }
            catch
            {
                return DateTime.MinValue;
            }
        }


        /// <summary>
        /// 根据时间段和采集间隔统计记录数
        /// </summary>
        /// <param name="vMeDataMain"></param>
        /// <returns></returns>
        public long getCountByDate(ViewMeDataMain vMeDataMain)
        {
            // Counts distinct time stamps, not rows. The inner query groups matching rows by time,
            // one row per group, and the outer Count(*) counts the groups, so two rows sharing a
            // time count once. Rows pass when their time lies from SchBeginTime through the whole
            // last second of SchEndTime, Data1 differs from DEF_VALUE.BREAK_AREA, and ID_TEMP is a
            // multiple of IntervalTime. There is no catch here, so database and parse errors reach
            // the caller.
            string SqlString = string.Empty;
            SqlString = "select Count(*) from (";
            SqlString = SqlString + "select  Count(*) from " + vMeDataMain.TableName + "  where " + FIELD_CODE.TIME + ">='" + vMeDataMain.SchBeginTime.ToString("yyyy-MM-dd HH:mm:ss.fff") + "' and " + FIELD_CODE.TIME + "<'" + vMeDataMain.SchEndTime.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss.fff") + "'  and [Data1] <> " + DEF_VALUE.BREAK_AREA.ToString() + " and [" + FIELD_CODE.ID_TEMP + "] MOD " + vMeDataMain.IntervalTime.ToString() + "=0";
            SqlString = SqlString + "  group by " + FIELD_CODE.TIME + ")";
            return long.Parse(this.ExecuteScalar(HIS_DB.GetSqlConn(((ModMeDataMain)vMeDataMain).ProPath + vMeDataMain.DBDiscPath), SqlString.ToString(),DB.ReadAndWrite, null).ToString());
        }

        public DataTable getTblByViewMeDataMain(ViewMeDataMain vMeDataMain, int orderType,int CfgNumber)
        {           
            string sql = string.Empty;
            sql = "select ID,Time,";
            // Channel columns are written literally as Data1 to DataN. For example, CfgNumber 3
            // gives select ID,Time, Data1, Data2, Data3.
            for (int i = 1; i <= CfgNumber; i++)
            {
                sql = sql + " Data" + i.ToString();
                if (i != CfgNumber) sql += ",";               

            }
            // The start bound is cut to whole seconds, while the end bound adds one second and
            // keeps milliseconds, so the window covers all of SchEndTime's last second.
            sql = sql + "  from " + vMeDataMain.TableName + " where " + FIELD_CODE.TIME + ">='" + vMeDataMain.SchBeginTime.ToString("yyyy-MM-dd HH:mm:ss") 
                + "' and " + FIELD_CODE.TIME + "<'" + vMeDataMain.SchEndTime.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss.fff") + "'";
            // IntervalTime 0 skips the MOD filter and returns every row in the window.
            // IntervalTime 10 keeps rows whose ID_TEMP is 0, 10, 20 and so on.
            if (vMeDataMain.IntervalTime!=0) 
                sql=sql+" and [" + FIELD_CODE.ID_TEMP + "] MOD " + vMeDataMain.IntervalTime.ToString() + "=0" ;           

            sql = sql + "  order by " + FIELD_CODE.ID ;
            // orderType 1 sorts by ID descending; any other value keeps ascending order.
            if (orderType == 1) sql += " desc";

            return ExecuteDataset(HIS_DB.GetSqlConn(((ModMeDataMain)vMeDataMain).ProPath + vMeDataMain.DBDiscPath), sql).Tables[0];
        }

        /// <summary>
        /// Assembles select [top n] col from table [where] [order by] from fragments. The where and
        /// orderby arguments are raw SQL text given without their keywords.
        /// </summary>
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby, string TableNAME)
        {
            string stop = "";
            // A negative top is clamped to 0, and 0 adds no TOP clause, so all rows return. For
            // example, top 5, col null, where A=1 and table T give select top 5 * from T where
            // A=1, with extra spaces.
            if (top < 0)
                top = 0;
            if (top > 0)
                stop = " top " + top;
            if (string.IsNullOrEmpty(col))
                col = "*";
            if (!string.IsNullOrEmpty(where))
                where = " where " + where;
            if (!string.IsNullOrEmpty(orderby))
                orderby = " order by " + orderby;
            string sql = string.Format("select {3} {0} from {4} {1} {2}", col, where, orderby, stop, TableNAME);
            DataTable dtTtpdb = ExecuteDataset(sqlConn, sql).Tables[0];
            return dtTtpdb;
        }


        public int CurvePageSetting { get; set; }

        /// <summary>
        /// Reads one table's column names from the OleDb schema, whose restriction array is
        /// catalog, schema, table, column, in the order the schema rows come back. A null tableName
        /// throws at Trim before the try block. A blank name returns an empty list, and any open or
        /// schema failure returns whatever was collected before it.
        /// </summary>
        public List<string> getExcelTableColumn(string sqlcon, string tableName)
        {
            string tblName = tableName.Trim();
            List<string> color = new List<string>();

            if (string.IsNullOrEmpty(tblName)) return color;
            try
            {
                using (OleDbConnection sConn = new OleDbConnection(sqlcon))
                {
                    sConn.Open();
                    DataTable theTable = sConn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tblName, null });

                    foreach (DataRow row in theTable.Rows)
                    {
                        color.Add(row["column_name"].ToString());
                    }
                }
            }
            catch (Exception)
            {
            }
            return color;

        }

        public DataTable GetMax_Min(ViewMeDataMain vMeDataMain, List<string> Columns)
        {
           
            DataTable dt = new DataTable();
            return dt;
        }


        /// <summary>
        /// Selects only the channel columns named by each group detail's HisChlNum, plus ID and
        /// TIME, ordered by ID ascending. The window starts at the latest row at or before
        /// SchBeginTime, so the last sample before the window is included. For example, rows at
        /// 9:58 and 10:01 with SchBeginTime 10:00 start the range at 9:58.
        /// </summary>
        public DataTable GetTblByMulRect(string sqlConn, ViewMeDataMain meDataMain, List<ModMeGroupDtl> listGrpDtl)
        {
            StringBuilder strSql = new StringBuilder();
            // If no row precedes the window, the scalar is null and Convert.ToDateTime yields
            // DateTime.MinValue, so the lower bound admits every earlier row.
            DateTime recentTimePreSchTime = GetRecentTimePreSchTime(sqlConn, meDataMain.SchBeginTime, meDataMain.TableName);
            strSql.Append("select ");
            foreach (ModMeGroupDtl grpDtl in listGrpDtl)
            {
                strSql.Append("[" + FIELD_CODE.DB + grpDtl.HisChlNum.ToString() + "],");
            }
            strSql.Append(FIELD_CODE.ID + "," + FIELD_CODE.TIME + " from ");
            strSql.Append(meDataMain.TableName + " where " + FIELD_CODE.TIME + ">='" + recentTimePreSchTime.ToString("yyyy-MM-dd HH:mm:ss") + "'"
                + " and " + FIELD_CODE.TIME + "<'" + meDataMain.SchEndTime.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss.fff") + "'");
            strSql.Append(" order by " + FIELD_CODE.ID + " asc");           

            return ExecuteDataset(sqlConn, strSql.ToString()).Tables[0];
        }

        public DateTime GetMaxCountDateTime(string sqlConn, string DBsaveName)
        {
            // Takes the time of the row with the highest ID, which need not hold the latest time
            // value. On an empty table the scalar is null and ToString throws.
            string SqlString = "select top 1 " + FIELD_CODE.TIME + " from " + DBsaveName + " order by " + FIELD_CODE.ID+" desc";
            return Convert.ToDateTime(this.ExecuteScalar(sqlConn, SqlString,DB.ReadAndWrite, null).ToString());
        }
               
        protected DateTime GetRecentTimePreSchTime(string sqlConn, DateTime schTime, string tblName)
        {
            // Ordering by ID means the most recent row here is the highest ID among rows before
            // schTime plus one second.
            string SqlString = "select top 1 " + FIELD_CODE.TIME + " from " + tblName + " where " + FIELD_CODE.TIME + " < '" + schTime.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss.fff") + "' order by " + FIELD_CODE.ID + " desc";
            return Convert.ToDateTime( this.ExecuteScalar(sqlConn, SqlString,DB.ReadAndWrite, null));
        }

    }   
}
