/*
 * Queries and updates meter data records in MeDataMain and the tables joined to it: MeDataDtl,
 * MeDataCfgMain, MeDataCfgDtl, MeDBInfo, and MeGroupMain for groups. Read methods build SQL text,
 * some with caller clauses or ids formatted in. They return the first table of the base
 * ExecuteDataset, or fill a ViewMeDataMain from a reader. Write methods bind OleDb parameters,
 * which match by position, and report whether any row changed. GetStandardSql supplies the shared
 * record-plus-detail selection that the state filters extend with where and and clauses.
 */
using System;
using System.Data.OleDb;
using Dal.Base;
using Dal.Base.MeterCfg;
using System.Data;
using Assistant;
using Model.DB.MeterCfg;



namespace Dal.MeterCfg
{
    public class DalMeDataMain : Dal.Base.MeterCfg.DalMeDataMain
    {
        public DalMeDataMain(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalMeDataMain()
            : base()
        {
        }

        /// <summary>
        /// 获得分组的相关信息，主要显示：GroupName,MeDataMainId,ShowBeginTime,ShowEndTime,SpanTime
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="where">搜寻条件字符串</param>
        /// <returns>分组的相关信息</returns>

        public DataTable GetGroupInfo(string sqlConn, string @where)
        {
            // The where argument is appended after a space as raw SQL, so it must be a whole
            // clause such as a where or order by. An empty string returns every group, and a null
            // also passes the check but appends only the space.
            string sqlStr = string.Format("select Id,GroupName,MeDataMainId,ShowBeginTime,ShowEndTime,SpanTime from MeGroupMain");
            if (@where != "")
            {
                sqlStr = sqlStr + " " + @where;
            }

            DataTable dt = this.ExecuteDataset(sqlConn, sqlStr).Tables[0];
            return dt;
        }
        public DataTable GetHaveDelTable(string sqlConn, string @where)
        {
            // Same pattern as GetGroupInfo over MeDataMain, returning each record's configuration
            // Id, Id, RecordName and AMState under the caller's clause.
            string sqlStr = string.Format("select MeDataCfgMainId,Id,RecordName,AMState from MeDataMain");
            if (@where != "")
            {
                sqlStr = sqlStr + " " + @where;
            }

            DataTable dt = this.ExecuteDataset(sqlConn, sqlStr).Tables[0];
            return dt;
        }

        /// <summary>
        /// The left join keeps records with no MeDataDtl row, their detail columns null, and
        /// repeats a record once per detail row. Callers append a where clause, so this text must
        /// end without one.
        /// </summary>
        protected string GetStandardSql()
        {
            return string.Format("select a.ReadChlNum, a.MeDataCfgMainId,a.Id,a.RecordName,a.AllBeginTime,a.AllEndTime,b.FileGetTypeId,b.SaveDBInfoId,b.TableName,b.HisChanNum from MeDataMain a left join MeDataDtl b on a.Id=b.MeDataMainId");
        }

        /// <summary>
        /// 按照状态获取记录信息的Table,如果为AMState.ALL，就是全部
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="state">状态</param>
        /// <returns>记录信息的Table</returns>
        public DataTable GetTblByState(string sqlConn, int state)
        {
            string sql = this.GetStandardSql();
            // States at or below STATE.ALL add no filter and return every record; larger values
            // keep only records with exactly that AMState.
            if (state > STATE.ALL)
            {
                sql = sql + " where a.AMState=" + state.ToString();
            }
            return this.ExecuteDataset(sqlConn, sql).Tables[0];
        }

        /// <summary>
        /// 按照状态，时间获取记录信息的Table
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="state">状态</param>
        /// <param name="beginTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>记录信息的Table</returns>
        public DataTable GetTblByDateAndState(string sqlConn, int state, DateTime beginTime, DateTime endTime, string condition)
        {
            string sql = this.GetStandardSql();
            if (state > STATE.ALL)
            {
                sql = sql + " where a.AMState =" + state.ToString();
            }
            if (condition != "")
            {
                // Single quotes are doubled so a name like a'b stays inside the literal. A
                // condition of abc adds RecordName like '%abc%', joined with and after a state
                // filter or opening the where clause otherwise. A null condition passes the
                // empty-string check and becomes '%%'.
                sql = sql + (state > STATE.ALL ? " and" : " where") + " a.RecordName like '%" + (condition ?? "").Replace("'", "''") + "%'";
            }

            return this.ExecuteDataset(sqlConn, sql).Tables[0];
        }

        /// <summary>
        /// 获取通道配置相关的DataTable
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="MeDataCfgId">抄表配置表ID</param>
        /// <param name="ReadCfgNumber">通道数量</param>
        /// <returns>通道配置相关的DataTable</returns>
        public DataTable GetFileCfg(String sqlConn, int MeDataCfgId, int ReadCfgNumber)
        {
            // ReadCfgNumber and MeDataCfgId are formatted into the SQL; with 8 and 3 it reads
            // select distinct top 8 ... where b.MeDataCfgId=3 order by b.HisChlNum asc. Distinct
            // is needed because every MeDataMain row sharing that configuration repeats the same
            // channel rows in the join.
            string sql =
                   string.Format(
                   "select  distinct top " + ReadCfgNumber + " " +
                                   @"b.Id,
                                   b.HisChlNum,
                                   b.RlyChlName,
                                   b.Tag,
                                   b.Decimals,
                                   b.AISample,
                                   b.Unit,
                                   b.ChlRangeL,
                                   b.ChlRangeH,
                                   b.ChlDesc,
                                   b.ChlUserInfo ,
                                   b.ChlColor ,b.Check,
                                   b.isShowVAC,b.VacID,b.VacPath  from MeDataMain a left join MeDataCfgDtl b on a.MeDataCfgMainId=b.MeDataCfgId where b.MeDataCfgId="
                                   + MeDataCfgId +
                                   @" order by b.HisChlNum asc");
            DataTable dt = this.ExecuteDataset(sqlConn, sql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 根据状态和非FileType获取记录信息
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="state">状态</param>
        /// <param name="FileType">文件类型</param>
        /// <returns>记录信息</returns>
        public DataTable GetReCoveryData(string sqlConn, int state, int FileType)
        {
            // Keeps records with the given AMState whose detail FileGetTypeId differs from
            // FileType, and drops any whose RecordName is also held by a record in AMState 1.
            string sql = this.GetStandardSql();
            sql = sql + "  where a.AMState =" + state.ToString();
            sql = sql + " and b.FileGetTypeId<>" + FileType.ToString();
            sql += " and RecordName not in (select RecordName from MeDataMain where  AMState=1)";

            return this.ExecuteDataset(sqlConn, sql).Tables[0];
        }

        /// <summary>
        /// 按照IDView_MeDataMain
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="meDataMain">记录信息，按其Id读取并填充</param>
        /// <returns>读取成功返回true</returns>
        public bool GetViewMeDataMainById(String sqlConn, ViewMeDataMain meDataMain)
        {
            // Reads meDataMain.Id and fills the rest from the first row of a four-table inner
            // join. A record missing its configuration, detail or database row gives no row,
            // leaving the object unchanged while still returning true.
            string strCol =
                @"SELECT MeDataMain.*, MeDataCfgMain.*, MeDataDtl.*,MeDBInfo.* FROM ((MeDataMain INNER JOIN MeDataCfgMain ON MeDataMain.MeDataCfgMainId = MeDataCfgMain.Id) INNER JOIN MeDataDtl ON MeDataMain.Id = MeDataDtl.MeDataMainId) INNER JOIN MeDBInfo ON MeDataDtl.SaveDBInfoId = MeDBInfo.Id where MeDataMain.Id = " + meDataMain.Id.ToString();

            using (OleDbDataReader dr = ExecuteReader(sqlConn, strCol))
            {
                if (dr == null) return false;
                if (dr.Read())
                {
                    // Each nullable column is parsed only when present, keeping the object's
                    // previous value otherwise; MeDataCfgMainId goes through Int16.Parse, so
                    // values above 32767 throw.
                    if (dr["MeDataCfgMainId"] != System.DBNull.Value) { meDataMain.MeDataCfgMainId = Int16.Parse(dr["MeDataCfgMainId"].ToString()); }
                    if (dr["AllBeginTime"] != System.DBNull.Value) { meDataMain.AllBeginTime = DateTime.Parse(dr["AllBeginTime"].ToString()); }
                    if (dr["AllEndTime"] != System.DBNull.Value) { meDataMain.AllEndTime = DateTime.Parse(dr["AllEndTime"].ToString()); }
                    if (dr["IntervalTime"] != System.DBNull.Value) { meDataMain.IntervalTime = Int32.Parse(dr["IntervalTime"].ToString()); }
                    if (dr["IntervalTimeTypeId"] != System.DBNull.Value) { meDataMain.IntervalTimeTypeId = Int32.Parse(dr["IntervalTimeTypeId"].ToString()); }

                    meDataMain.TableName = dr["TableName"].ToString();
                    meDataMain.DBName = dr["DBName"].ToString();
                    meDataMain.DBDiscPath = dr["DBDiscPath"].ToString();
                    // RectPath must already be set on meDataMain, since the absolute path is that
                    // prefix joined directly to DBDiscPath with no separator added.
                    meDataMain.DBAbsPath = meDataMain.RectPath + meDataMain.DBDiscPath;
                    // The star selection returns several Id columns, so the qualified name picks
                    // MeDBInfo's as SaveDBInfoId.
                    if (dr["MeDBInfo.Id"] != System.DBNull.Value) { meDataMain.SaveDBInfoId = Int32.Parse(dr["MeDBInfo.Id"].ToString()); };
                }
                dr.Close();
            }
            return true;
        }

        /// <summary>
        /// 按照记录ID更新状态
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="Id">记录ID</param>
        /// <param name="AMState">状态</param>
        /// <returns>处理成功</returns>
        public virtual bool UpdateState(String sqlConn, int Id, int AMState)
        {
            string strCol =
                @"update MeDataMain set [AMState] = @AMState, DelTime=@DelTime where [Id] = @Id";

            OleDbParameter[] oleParas = { 
                new OleDbParameter("@AMState", OleDbType.Integer), 
                new OleDbParameter("@DelTime", OleDbType.VarChar), 
                new OleDbParameter("@Id", OleDbType.Integer), 
                 
            };

            oleParas[0].Value = AMState;
            // DelTime is stored as text in yyyy-MM-dd HH:mm:ss form from the local clock at the
            // moment of the call, and is rewritten with every state change made here.
            oleParas[1].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            oleParas[2].Value = Id;

            if (ExecuteNonQuery(sqlConn, strCol, DB.ReadAndWrite, oleParas) > 0) { return true; }
            else { return false; }
        }


        public virtual bool updateEndTime(String sqlConn, int Id, int AMState)
        {
            // This overload changes only AMState, leaving AllEndTime and DelTime as they are.
            string strCol =
                @"update MeDataMain set [AMState] = @AMState  where [Id] = @Id";


            OleDbParameter[] oleParas = { 
                new OleDbParameter("@AMState", OleDbType.Integer),
                new OleDbParameter("@Id", OleDbType.Integer),   
            };

            oleParas[0].Value = AMState;
            oleParas[1].Value = Id;

            if (ExecuteNonQuery(sqlConn, strCol, DB.ReadAndWrite, oleParas) > 0) { return true; }
            else { return false; }
        }
        public virtual bool updateEndTime(String sqlConn, int Id, DateTime DateTime, int AMState)
        {
            // AllEndTime is written as text formatted yyyy-MM-dd HH:mm:ss, dropping fractions of a
            // second, together with the new AMState.
            string strCol =
                @"update MeDataMain set [AMState] = @AMState, AllEndTime=@AllEndTime where [Id] = @Id";

            OleDbParameter[] oleParas = { 
                new OleDbParameter("@AMState", OleDbType.Integer),
                new OleDbParameter("@AllEndTime", OleDbType.VarChar),
                new OleDbParameter("@Id", OleDbType.Integer),   
            };

            oleParas[0].Value = AMState;
            oleParas[1].Value = DateTime.ToString("yyyy-MM-dd HH:mm:ss");
            oleParas[2].Value = Id;

            if (ExecuteNonQuery(sqlConn, strCol, DB.ReadAndWrite, oleParas) > 0) { return true; }
            else { return false; }
        }


        /// <summary>
        /// 按照meDataId和id更新自定义名称
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="meDataId">通道配置主表ID</param>
        /// <param name="id">通道ID</param>
        /// <param name="UserDef">通道自定义名称</param>
        /// <returns>处理成功</returns>
        public virtual bool UpdateFileName(String sqlConn, int meDataId, int id, string UserDef)
        {
            // Updates the channel table MeDataCfgDtl, not MeDataMain. Arguments come as
            // configuration Id, then channel Id, and the parameters follow the SQL order for
            // positional binding.
            string strCol =
                @"update MeDataCfgDtl set [ChlUserInfo]=@ChlUserInfo where [MeDataCfgId]=@MeDataCfgId and [Id]=@Id";

            OleDbParameter[] oleParas = { 
                new OleDbParameter("@ChlUserInfo", OleDbType.VarChar), 
                new OleDbParameter("@MeDataCfgId", OleDbType.Integer),
                new OleDbParameter("@Id", OleDbType.Integer)
            };

            oleParas[0].Value = UserDef;
            oleParas[1].Value = meDataId;
            oleParas[2].Value = id;

            if (ExecuteNonQuery(sqlConn, strCol, DB.ReadAndWrite, oleParas) > 0) { return true; }
            else { return false; }
        }

        /// <summary>
        /// 更新记录名
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="Id">记录名ID</param>
        /// <param name="FileName">记录新名称</param>
        /// <returns>处理成功</returns>
        public virtual bool UpdateFileName(String sqlConn, int Id, string FileName)
        {
            // Renames one record; this update itself does not reject a RecordName already used by
            // another record, which isFileNameExist can detect.
            string strCol =
             @"update MeDataMain set [RecordName] = @RecordName where [Id] = @Id";

            OleDbParameter[] oleParas = { 
                new OleDbParameter("@RecordName", OleDbType.VarChar),
                new OleDbParameter("@Id", OleDbType.Integer) 
                
            };

            oleParas[0].Value = FileName;
            oleParas[1].Value = Id;

            if (ExecuteNonQuery(sqlConn, strCol, DB.ReadAndWrite, oleParas) > 0) { return true; }
            else { return false; }
        }

        /// <summary>
        /// 获得最大ID号
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <returns>最大ID号</returns>
        public virtual int GetMaxID(String sqlConn)
        {
            string strCol = @"select Max(Id) from MeDataMain";
            Object obj = ExecuteScalar(sqlConn, strCol, DB.ReadAndWrite, null);

            // Max over an empty MeDataMain yields DBNull, so 0 is returned; otherwise it is the
            // largest Id, such as 12 when Ids 3, 9 and 12 exist.
            if (obj == null || obj == DBNull.Value) { return 0; }
            else { return int.Parse(obj.ToString()); }
        }

        /// <summary>
        /// 根据记录名检查记录是否已经存在
        /// </summary>
        /// <param name="sqlConn">数据库连接字符串</param>
        /// <param name="FileName">记录名</param>
        /// <returns>存在返回true，不存在返回false</returns>
        public bool isFileNameExist(String sqlConn, string FileName)
        {
            string strCol = "select count(*) from MeDataMain where [RecordName]=@RecordName";

            OleDbParameter[] oleParas = { new OleDbParameter("@RecordName", OleDbType.VarChar) };
            // A null name is bound as an empty string. count(*) always yields a number, and any
            // match, including several duplicates, gives true.
            oleParas[0].Value = FileName ?? string.Empty;

            int count = Convert.ToInt32(ExecuteScalar(sqlConn, strCol, DB.ReadAndWrite, oleParas));

            if (count > 0) { return true; }
            else { return false; }
        }

        public DataTable GetRecordName(string sqlConn)
        {

            // Returns at most one row: the RecordName of the highest-ID record whose name begins
            // with Meter, or an empty table when none does.
            string sqlStr = string.Format(@"select top 1 [RecordName] from [MeDataMain] where [RecordName] like 'Meter%' order by [ID] desc");

            DataTable dt = this.ExecuteDataset(sqlConn, sqlStr).Tables[0];
            return dt;
        }
    }
}
