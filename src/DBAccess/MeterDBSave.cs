/*
 * Stores meter readings in database files and builds the folder layout of a new project. Each
 * reading path first adds one real column per channel to the target table, using meter.AddState so
 * the ALTER runs once. It then writes the meter's history DataTable through an OleDbCommand
 * (INSERT/UPDATE) or through an ADODB recordset opened by InitDbConnAndPara1 and OpenADODB into
 * the shared m_Cn and m_Rs fields; saved rows leave the DataTable, and most paths record
 * meter.StartTime and EndTime. Project creation runs InitProjectTemp → AddProjectTemp →
 * AddProjectMain, GetProjectDBPath and AddProjectDB: it picks the first free numbered folder,
 * writes a key XML file, copies template databases from the startup directory and records the
 * project, enabling it only after every step succeeds. One instance is reached through Instance.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.Threading;
using Device;
using Bll.MeterCfg;
using Model.DB.MeterCfg;
using Bll.ProjectCfg;
using Model.DB.ProjectCfg;
using Model.DB;
using Bll.Base;
using Assistant;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using ADODB;



namespace DBAccess
{
    /// <summary>
    /// Built only through Instance, so m_Cn, m_Rs and m_DataSave are shared by every caller and
    /// replaced on each InitDbConnAndPara1 call.
    /// </summary>
    public class MeterDBSave
    {

        /// <summary>
        /// 静态实例
        /// </summary>
        private static MeterDBSave instance;

        /// <summary>
        /// Creates the object on first access and hands back the same object on every later access.
        /// </summary>
        public static MeterDBSave Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (new Object())
                    {
                        if (instance == null)
                        {
                            instance = new MeterDBSave();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Supplies DefDBTemplatePath and DefProjectPath, the roots used when a project is created.
        /// </summary>
        AppPara m_AppPara = new AppPara();

        /// <summary>
        /// Opened by OpenADODB. The recordset holds the whole table and is the target of AddNew,
        /// Move and Update in InsertDataADO and InsertData; CloseADODB closes both.
        /// </summary>
        ADODB.Connection m_Cn = null;
        ADODB.Recordset m_Rs = null;
        Model.DB.DataSave m_DataSave = null;

        private MeterDBSave() { }

        /// <summary>
        /// 初始化项目文件
        /// </summary>
        public void InitProjectTemp(ref string tempProPath ,ref string meterPath)
        {
            //若模板配置存在，则创建项目文件夹
            if (Directory.Exists(m_AppPara.DefDBTemplatePath+HIS_DB.HIS_CONFIG_PATH))
            {
                // CreateDirectory leaves an existing folder as it is, so repeated calls are
                // harmless here.
                Directory.CreateDirectory(m_AppPara.DefProjectPath);
            }

            // AddProjectMain fills this object's fields, and they are written to the project
            // config database; the object is not handed back to the caller.
            ModProjectMain modProMain = new ModProjectMain();
            // On failure only the temporary project folder is deleted, together with anything
            // already copied into it.
            if (AddProjectTemp(modProMain,ref tempProPath,ref meterPath) != true)
            {
                //若项目模板创建失败，则自动删除项目文件夹
                if (Directory.Exists(tempProPath))
                {
                    Directory.Delete(tempProPath, true);
                }
            }
        }
        /// <summary>
        /// 判断项目数据库是否全部复制齐整。true：齐整可用，false：损坏，无法使用
        /// </summary>
        /// <param name="ProPath">项目文件夹路径</param>
        public bool JudgeProjectDb(string ProPath)
        {
            DataTable dtMeterDBName;
            // Two checks in order: the project config database must exist, then the meter config
            // file of the meter folder it names.
            if (!File.Exists(ProPath + HIS_DB.PROJECT_CONFIG_PATH))
            {
                return false;
            }

            // The first column of the first row is the meter folder name under ProPath. An empty
            // result table makes Rows[0] throw rather than return false.
            dtMeterDBName = BllPubOperate.Instance().GetMeterDBName(HIS_DB.GetSqlConn(ProPath + HIS_DB.PROJECT_CONFIG_PATH));
            if (!File.Exists(ProPath + "\\" + dtMeterDBName.Rows[0].ItemArray[0].ToString()+HIS_DB.METER_CONFIG_PATH))
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// 创建仪表历史数据存储表
        /// </summary>
        /// <returns></returns>
        public bool CreateMeterDBTbl()
        {
            // Both models are freshly constructed, so the database path, channel count and table
            // name come from whatever their constructors set.
            ModMeDBInfo meterDBConfigInfo = new ModMeDBInfo();
            ModMeDataDtl meterDataConfigInfo = new ModMeDataDtl();
            if (BllPubOperate.Instance().CreateMeterDBTbl(HIS_DB.GetSqlConn(meterDBConfigInfo.DBAbsPath),
                (int)meterDataConfigInfo.HisChanNum,meterDataConfigInfo.TableName) != true)
            {
                return false;
            }
            return true;
        }

#region OldSaveMethod图片方法
        /// <summary>
        /// meterDBPath is not read; meterDBName is used as the table name, and true is returned
        /// whatever InsertHisData reports.
        /// </summary>
        public bool SaveHISData(OleDbCommand MyCom, Meter meter, string meterDBPath, string meterDBName)
        {
            InsertHisData(MyCom, meterDBName, meter);
            return true;
        }

        /// <summary>
        /// Like SaveHISData: meterDBName is the table name, and the result of InsertRTData is not
        /// passed on.
        /// </summary>
        public bool SaveRTData(OleDbCommand MyCom, Meter meter, string meterDBPath, string meterDBName)
        {
            InsertRTData(MyCom, meterDBName, meter);
            return true;
        }
        /// <summary>
        /// 批量插入记录
        /// </summary>
        /// <param name="MyCom">连接数据库对象</param>
        /// <param name="saveTblName">插入的表名称</param>
        /// <param name="meter">仪表类</param>
        public bool InsertHisData(OleDbCommand MyCom, string saveTblName, Meter meter)
        {
            StringBuilder strFields = new StringBuilder();
            StringBuilder strValues = new StringBuilder();

            // The DataTable has two leading columns, and every column after them counts as a
            // channel. For example, 5 columns give channels 1 to 3.
            int iRepeatNum = meter.controlerHISData.HISDataTable.Columns.Count;

            //创建表
            if (File.Exists(meter.controlerInfo.MeterDBPath) && meter.AddState != true)
            {
                // Runs only while the database file exists and AddState is false. With 5 columns
                // the statement adds three real columns named FIELD_CODE.DB followed by 1, 2 and
                // 3, comma-separated.
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("ALTER TABLE [" + saveTblName + "] ADD ");
                // Each channel column is appended as a real field, and the last one has no comma
                // after it.
                for (int i = 1; i <= iRepeatNum - 2; i++)
                {
                    strSQL.Append("[" + FIELD_CODE.DB + i.ToString() + "] real " + (i == iRepeatNum - 2 ? "" : ","));
                }

                try
                {
                    MyCom.CommandText = (" " + strSQL.ToString());
                    MyCom.ExecuteNonQuery();
                    meter.AddState = true;
                }
                catch
                {
                    // An ALTER that fails, for example because the columns already exist, only
                    // marks this meter so that the ALTER is not tried again.
                    meter.AddState = true;
                }
            }

            uint i1 = 0;
            strFields.Append("[Time],");
            for (uint i2 = 0; i2 < iRepeatNum - 2; i2++)
            {
                i1 = i2 + 1;
                strFields.Append("[" + FIELD_CODE.DB + i1.ToString() + ((uint)i1 == meter.controlerHISData.HISDataTable.Columns.Count - 2 ? "]" : "],"));
            }

            // Each pass saves the first remaining row and then removes it. RemoveAt(k) followed by
            // k-- returns k to 0, so the loop drains the table and Rows[0] below is the row being
            // processed.
            for (int k = 0; k < meter.controlerHISData.HISDataTable.Rows.Count; k++)
            {
                strValues.Append("'" + Convert.ToDateTime(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[1]).ToString() + "',");
                for (int j = 2; j < iRepeatNum; j++)
                {
                    strValues.Append(Convert.ToSingle((meter.controlerHISData.HISDataTable.Rows[k].ItemArray[2])).ToString() + (j == iRepeatNum - 1 ? "" : ","));

                }



                //如果集合中没有值了就退出
                    if (meter.controlerHISData.HISDataTable.Rows.Count != 0)
                {
                    // In a history row, ItemArray[1] is the time, [2] the value and [3] the
                    // channel number. The lowest channel of the block, ChNumber − HisChlNum + 1,
                    // starts a new database row; for example ChNumber 8 and HisChlNum 4 give
                    // channel 5. It also needs the static HIS_DB.AddState not set; otherwise the
                    // sample takes the update branch.
                    if (Convert.ToInt16(meter.controlerHISData.HISDataTable.Rows[0].ItemArray[3]) == meter.ModReadHis.ChNumber - meter.HisChlNum + 1 && HIS_DB.AddState != true)
                    {
                        MyCom.CommandText = "Insert into [" + saveTblName + "] ([Time],[" + FIELD_CODE.DB +
                            Convert.ToInt16(meter.controlerHISData.HISDataTable.Rows[0].ItemArray[3]).ToString() + "]) values (?,?) ";
                        MyCom.Parameters.Clear();
                        // OleDb binds '?' markers by position, so the parameters must be added in
                        // marker order: Time first, then Value. Time is sent as text in yyyy-MM-dd
                        // HH:mm:ss.
                        MyCom.Parameters.AddWithValue("@Time", Convert.ToDateTime(meter.controlerHISData.HISDataTable.Rows[0].ItemArray[1]).ToString("yyyy-MM-dd HH:mm:ss"));
                        MyCom.Parameters.AddWithValue("@Value", meter.controlerHISData.HISDataTable.Rows[0].ItemArray[2]);
                        MyCom.ExecuteNonQuery();
                        MyCom.Parameters.Clear();
                        strValues.Clear();
                    }
                    else
                    {
                        // Every later channel fills its own column in the row whose Time equals
                        // this sample's time. If no such row exists, the UPDATE affects no rows
                        // and the value is not stored.
                        MyCom.CommandText = "update [" + saveTblName + "] set [" + FIELD_CODE.DB +
                            Convert.ToInt16(meter.controlerHISData.HISDataTable.Rows[0].ItemArray[3]).ToString() + "] = ? where [Time] = ?;";
                        MyCom.Parameters.Clear();
                        // Value is added before Time because the SET marker comes before the WHERE
                        // marker.
                        MyCom.Parameters.AddWithValue("@Value", meter.controlerHISData.HISDataTable.Rows[0].ItemArray[2]);
                        MyCom.Parameters.AddWithValue("@Time", Convert.ToDateTime(meter.controlerHISData.HISDataTable.Rows[0].ItemArray[1]).ToString("yyyy-MM-dd HH:mm:ss"));
                        MyCom.ExecuteNonQuery();
                        MyCom.Parameters.Clear();
                        strValues.Clear();
                    }
                }
                meter.controlerHISData.HISDataTable.Rows.RemoveAt(k);
                k--;
            }

            return true;
        }

        /// <summary>
        /// 批量插入记录
        /// </summary>
        /// <param name="rs">ADO记录集</param>
        /// <param name="MyCom">连接数据库对象</param>
        /// <param name="meter">仪表类</param>
        public  bool InsertDataADO(ADODB.Recordset rs,OleDbCommand MyCom,Meter meter,string saveTblName)
        {   
            
            // For example, LastChlNO 3 gives CNum 6, so both arrays have 5 slots: slot 0 is the
            // time field FIELD_CODE.TIME_TEMP and slots 1 to 4 are the fields for channels 1 to 4.
            int CNum = meter.LastChlNO + 3;

            object[] strFields = new object[CNum - 1];
            strFields[0] = FIELD_CODE.TIME_TEMP;
            object[] strValues = new object[CNum - 1];
            for (uint i = 0; i < CNum - 2; i++)
            {
                strFields[i + 1] = FIELD_CODE.DB + (i + 1).ToString();
            }
            //创建表
            if (File.Exists(meter.controlerInfo.MeterDBPath) && meter.AddState != true)
            {
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("ALTER TABLE [" + saveTblName + "] ADD ");
                for (int i = 1; i <= CNum - 2; i++)
                {
                    strSQL.Append("[" + FIELD_CODE.DB + i.ToString() + "] real " + (i == CNum - 2 ? "" : ","));
                }

                try
                {
                    MyCom.CommandText = (" " + strSQL.ToString());
                    MyCom.ExecuteNonQuery();
                    meter.AddState = true;
                }
                catch
                {
                    // As in InsertHisData, a failed ALTER here sets meter.AddState, so the
                    // first-channel rows below are still added through AddNew.
                    meter.AddState = true;
                }
            }

            //连接数据文件,并获取记录集
            if (InitDbConnAndPara1(meter.controlerInfo.MeterDBPath, meter.controlerInfo.MeterDBName) != true)
            {
                // Without an open recordset nothing is written, and the history rows stay in the
                // table for a later call.
                return false;
            }


            if (meter.controlerHISData.HISDataTable.Rows.Count != 0)
            {
                // Drains the table the same way as InsertHisData: RemoveAt(k) then k-- keeps k at
                // 0, so Rows[0] and Rows[k] are the same row.
                for (int k = 0; k < meter.controlerHISData.HISDataTable.Rows.Count; k++)
                {
                    // A first-channel sample with AddState set appends a record from the full
                    // strValues array: the time in slot 0 and this value in slot 1. The other
                    // slots hold whatever earlier rows left in the array, or null on the first
                    // pass.
                    if (Convert.ToInt16(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[3]) == meter.ModReadHis.ChNumber - meter.HisChlNum + 1 && meter.AddState)
                    {
                        strValues[0] = Convert.ToDateTime(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[1]).ToString("yyyy-MM-dd HH:mm:ss.fff");
                        strValues[1] = Convert.ToSingle(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[2]);
                        m_Rs.AddNew(strFields, strValues);
                        //如果开始时间标识为false
                        if (meter.StartTimeRet != true)
                        {
                            // StartTimeRet keeps StartTime at the first time saved for this meter,
                            // while EndTime moves forward with each row.
                            meter.StartTime = Convert.ToDateTime(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[1]).ToString("yyyy-MM-dd HH:mm:ss.fff");
                            meter.StartTimeRet = true;
                        }
                        meter.EndTime = Convert.ToDateTime(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[1]).ToString("yyyy-MM-dd HH:mm:ss.fff");
                    }
                    else
                    {
                        //如果开始时间标识为false
                        if (meter.StartTimeRet != true)
                        {
                            meter.StartTime = Convert.ToDateTime(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[1]).ToString("yyyy-MM-dd HH:mm:ss.fff");
                            meter.StartTimeRet = true;
                        }
                        meter.EndTime = Convert.ToDateTime(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[1]).ToString("yyyy-MM-dd HH:mm:ss.fff");
                        try
                        {
                            // On an empty recordset a sample from a later channel is not written
                            // at all, though the row is still removed below.
                            if (m_Rs.RecordCount > 0)
                            {
                                if(m_Rs.EOF)
                                {
                                    // 已经到了记录集尾部
                                    meter.ChlNum = 0;
                                }

                                Assistant.Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.INFO, "meter.ChlNum：" + meter.ChlNum.ToString());
                                
                                // Move with start value 1 (adBookmarkFirst) counts ChlNum records
                                // from the first record. For example, ChlNum 2 lands on the third
                                // record. ChlNum then advances, and it restarts at 0 when the
                                // cursor was at EOF before the move.
                                m_Rs.Move(meter.ChlNum, 1);
                                meter.ChlNum++;
                                // The channel number is also the array index, so it must lie
                                // between 1 and CNum − 2. Update then writes that single field of
                                // the current record.
                                strValues[Convert.ToInt16(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[3])] = meter.controlerHISData.HISDataTable.Rows[k].ItemArray[2];
                                m_Rs.Update(strFields[Convert.ToInt16(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[3])], strValues[Convert.ToInt16(meter.controlerHISData.HISDataTable.Rows[0].ItemArray[3])]);
                            }
                        }
                        catch
                        {
                            // Any error in the positioned write, for example a Move past the last
                            // record, falls back to appending a new record if the sample belongs
                            // to the first channel. Samples from other channels are only logged.
                            if (Convert.ToInt16(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[3]) == meter.ModReadHis.ChNumber - meter.HisChlNum + 1)
                            {
                                strValues[0] = Convert.ToDateTime(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[1]).ToString("yyyy-MM-dd HH:mm:ss.fff");
                                strValues[1] = Convert.ToSingle(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[2]);
                                m_Rs.AddNew(strFields, strValues);
                            }
                            Assistant.Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.INFO, "chucuo" + m_Rs.BOF + m_Rs.EOF + "数据个数：" + meter.controlerHISData.HISDataTable.Rows.Count);
                        }
                    }
                    meter.controlerHISData.HISDataTable.Rows.RemoveAt(k);
                    k--;
                }
            }

            GC.Collect();
            return true;
        }

        /// <summary>
        /// Saves wide rows: each history row holds the time in column 1 and channel values from
        /// column 2 onward, and becomes one AddNew. Any exception returns false before the table is
        /// cleared.
        /// </summary>
        public bool InsertData(OleDbCommand MyCom, Meter meter, string saveTblName)
        {
            try
            {
                int CNum = meter.LastChlNO + 3;

                object[] strFields = new object[CNum - 1];
                strFields[0] = FIELD_CODE.TIME_TEMP;
                object[] strValues = new object[CNum - 1];
                for (uint i = 0; i < CNum - 2; i++)
                {
                    strFields[i + 1] = FIELD_CODE.DB + (i + 1).ToString();
                }

                //创建表
                if (File.Exists(meter.controlerInfo.MeterDBPath) && meter.AddState != true)
                {
                    StringBuilder strSQL = new StringBuilder();
                    strSQL.Append("ALTER TABLE [" + saveTblName + "] ADD ");
                    for (int i = 1; i <= CNum - 2; i++)
                    {
                        strSQL.Append("[" + FIELD_CODE.DB + i.ToString() + "] real " + (i == CNum - 2 ? "" : ","));
                    }

                    try
                    {
                        MyCom.CommandText = (" " + strSQL.ToString());
                        MyCom.ExecuteNonQuery();
                        meter.AddState = true;
                    }
                    catch
                    {
                        // Unlike the other two ALTER blocks, a failure here leaves AddState false,
                        // so the ALTER is tried again on the next call.
                        meter.AddState = false;
                    }
                }

                //连接数据文件,并获取记录集
                if (InitDbConnAndPara1(meter.controlerInfo.MeterDBPath, meter.controlerInfo.MeterDBName) != true)
                {
                    return false;
                }

                if (meter.controlerHISData.HISDataTable.Rows.Count != 0)
                {
                    //从集合中取出来值
                    for (int k = 0; k < meter.controlerHISData.HISDataTable.Rows.Count; k++)
                    {
                        // Slot j reads column j + 1, so the table needs at least CNum columns. A
                        // DBNull cell leaves slot j unchanged, so it keeps the previous row's
                        // value, or null on the first row.
                        for (uint j = 0; j < strValues.Count(); j++)
                        {
                            if (j == 0)
                            {
                                if (!(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[j + 1] == System.DBNull.Value))
                                {
                                    strValues[j] = Convert.ToDateTime(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[j + 1]).ToString("yyyy-MM-dd HH:mm:ss.fff");

                                }
                            }
                            else
                            {
                                if (!(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[j + 1] == System.DBNull.Value))
                                {
                                    strValues[j] = Convert.ToSingle(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[j + 1]);
                                }
                            }
                        }
                        m_Rs.AddNew(strFields, strValues);                                    // addNew需要object[]数组类型作为参数
                        if (meter.StartTimeRet != true)
                        {
                            // The times kept on the meter here use '/' date separators and
                            // milliseconds.
                            meter.StartTime = Convert.ToDateTime(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[1]).ToString("yyyy/MM/dd HH:mm:ss.fff");
                            meter.StartTimeRet = true;
                        }
                        meter.EndTime = Convert.ToDateTime(meter.controlerHISData.HISDataTable.Rows[k].ItemArray[1]).ToString("yyyy/MM/dd HH:mm:ss.fff");
                    }
                    // Runs once after every row has been added: the last saved time becomes
                    // ModReadHis.StartTime, then the whole table is cleared in one call instead of
                    // row by row.
                    meter.ModReadHis.StartTime = meter.EndTime;
                    //清除已经导入的数据
                    meter.controlerHISData.HISDataTable.Clear();
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 初始化数据库连接参数
        /// </summary>
        /// <returns></returns>
        protected bool InitDbConnAndPara1(string strDbPath, string FileName)
        {
            // Any exception while opening the connection or the recordset becomes false. m_Cn and
            // m_Rs are replaced by new objects on each call.
            try
            {
                m_DataSave = new Model.DB.DataSave();
                m_DataSave.Id = 0;
                OpenADODB(strDbPath, FileName);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 连接数据处理
        /// （1）打开连接
        /// （2）定位数据表
        /// </summary>
        protected void OpenADODB(string strDbPath, string FileName)
        {
            //连接字符串，并连接数据库
            string strSql = Model.DB.HIS_DB.GetSqlConn(strDbPath);

            m_Cn = new ADODB.Connection();
            // PassWord.Constr is appended to the connection string built from the file path.
            // Option -1 is adConnectUnspecified.
            m_Cn.ConnectionString = strSql + Assistant.PassWord.Constr;
            m_Cn.Open(m_Cn.ConnectionString, "", "", -1);

            //打开数据表
            m_Rs = new ADODB.Recordset();

            // FileName is used as a table name in the query. The keyset cursor with optimistic
            // locking allows the Move, AddNew and Update calls made by the save methods, and
            // option 1 (adCmdText) treats the source as SQL text.
            m_Rs.Open( "select * from "+FileName , m_Cn,
                ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, 1);
        }

        /// <summary>
        /// Closes the recordset before the connection it depends on.
        /// </summary>
        protected void CloseADODB()
        {
            m_Rs.Close();
            m_Cn.Close();
        }

        /// <summary>
        /// 实时数据存储
        /// </summary>
        /// <param name="MyCom">连接数据库对象</param>
        /// <param name="saveTblName">插入的表名称</param>
        /// <param name="meter">仪表类</param>
        public bool InsertRTData(OleDbCommand MyCom, string saveTblName, Meter meter)
        {
            // Writes one row of live values per call: the time from meter.DSaveTime and one real
            // value per channel from meter.AIData. Any exception, including one from the ALTER,
            // returns false; AddState then stays false, so the ALTER runs again next time.
            try
            {
                int Chls = 0;
                StringBuilder strFields = new StringBuilder();
                StringBuilder strValues = new StringBuilder();

                if (meter.AIData != null)
                {
                    // The channel count is LastChlNO + 1, so AIData needs at least that many
                    // entries. When AIData is null, Chls stays 0.
                    Chls = meter.LastChlNO + 1;
                }

                //创建表
                if (File.Exists(meter.controlerInfo.MeterDBPath) && meter.AddState != true)
                {
                    StringBuilder strSQL = new StringBuilder();
                    strSQL.Append("ALTER TABLE [" + saveTblName + "] ADD ");
                    // For example, LastChlNO 2 gives Chls 3, which adds the fields for channels 1
                    // to 3.
                    for (int i = 1; i <= Chls; i++)
                    {
                        strSQL.Append("[" + FIELD_CODE.DB + i.ToString() + "] real " + (i == Chls ? "" : ","));
                    }

                    MyCom.CommandText = (" " + strSQL.ToString());
                    MyCom.ExecuteNonQuery();
                    meter.AddState = true;
                }

                uint i1 = 0;
                strFields.Append("[Time],");
                for (uint i2 = 0; i2 < Chls; i2++)
                {
                    i1 = i2 + 1;
                    strFields.Append("[" + FIELD_CODE.DB + i1.ToString() + ((uint)i1 == Chls ? "]" : "],"));
                }

                MyCom.Parameters.Clear();
                // The first marker is for the time; one marker per channel follows, in the same
                // order as the field list.
                strValues.Append("?,");
                MyCom.Parameters.AddWithValue("@Time", meter.DSaveTime.ToString("yyyy-MM-dd HH:mm:ss"));
                //如果开始时间标识为false
                if (meter.StartTimeRet != true)
                {
                    meter.StartTime = meter.DSaveTime.ToString("yyyy-MM-dd HH:mm:ss");
                    meter.StartTimeRet = true;
                }
                meter.EndTime = meter.DSaveTime.ToString("yyyy-MM-dd HH:mm:ss");
                for (int j = 0; j < Chls; j++)
                {
                    strValues.Append("?" + (j == Chls - 1 ? "" : ","));
                    // The value is rounded by formatting it with DecimalPoint digits and parsing
                    // it back. For example, 3.14159 with DecimalPoint 2 gives "f2" → "3.14" →
                    // 3.14. OleDb ignores parameter names and uses their order.
                    MyCom.Parameters.AddWithValue("@" + FIELD_CODE.DB + (j + 1).ToString(),
                        Convert.ToSingle(Convert.ToSingle(meter.AIData[j].value).ToString("f" + meter.AIData[j].DecimalPoint.ToString())));
                }

                MyCom.CommandText = "Insert into [" + saveTblName + "] (" + strFields.ToString() + ") values (" +
                    strValues.ToString() + ")";
                MyCom.ExecuteNonQuery();
                MyCom.Parameters.Clear();

                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion


        #region 项目创建编辑
        /// <summary>
        /// 添加项目总体信息
        /// </summary>
        /// <param name="modProMain">新建项目实体</param>
        protected bool AddProjectTemp(ModProjectMain modProMain,ref string tempProPath, ref string meterPath)
        {
            int tempCode_HIS = 0;
            int tempCode_Pro = 0;

            //创建项目临时文件夹
            if (AddProjectMain(modProMain, ref tempCode_HIS, ref tempCode_Pro, ref tempProPath) != true)
            {
                return false;
            }

            //获取仪表数据目录
            string meterDiscPath = String.Empty;
            // Looks for a free numbered meter folder inside the temporary project folder just
            // created.
            if(GetProjectDBPath(tempProPath, ref meterPath,ref meterDiscPath) != true)
            {
                return false;
            }

            //创建仪表数据文件
            if (!Directory.Exists(meterPath))
            {
                // The folder was just created empty, so the first numbered meter folder is the one
                // expected. A path that already exists makes the whole creation fail.
                Directory.CreateDirectory(meterPath);
            }
            else
            {
                return false;
            }

            //添加项目数据库（项目的1.0裁剪版）
            if (AddProjectDB(tempCode_Pro, tempProPath+ HIS_DB.PROJECT_CONFIG_PATH, meterPath, meterDiscPath) != true)
            {
                return false;
            }

            //新建项目完成，改变项目状态为启用状态
            BllProjectMain.Instance().UpdateStateById(HIS_DB.GetSqlConn(tempProPath + HIS_DB.PROJECT_CONFIG_PATH), tempCode_Pro, STATE.ENABLE);

            return true;
        }

        /// <summary>
        /// 添加项目总体信息
        /// </summary>
        /// <param name="modProMain">项目实体</param>
        protected bool AddProjectMain(ModProjectMain modProMain, ref int iProMainId_HIS, ref int iProMainId_Pro, ref string tempProPath)
        {
            //获取可用的临时项目文件夹路径
            if (GetTempProjectPath(m_AppPara.DefProjectPath, ref tempProPath) != true)
            {
                // tempProPath is emptied so that InitProjectTemp's Directory.Exists check finds
                // nothing to delete.
                tempProPath = String.Empty;
                return false;
            }

            //创建项目临时文件夹
            if (!Directory.Exists(tempProPath))
            {
                Directory.CreateDirectory(tempProPath);
            }
            else
            {
                // The path is emptied here too, so an existing folder that this call did not
                // create is left alone by InitProjectTemp.
                tempProPath = String.Empty;
                return false;
            }

            //判断临时项目对应的文件（HIS临时文件，项目配置数据库）是否存在
            string hisConfigPath = tempProPath + HIS_DB.SHM_PROJECT_TEMP_PATH;
            string proConfigDBPath = tempProPath + HIS_DB.PROJECT_CONFIG_PATH;
            if (File.Exists(hisConfigPath))
            {
                // tempProPath is kept, so InitProjectTemp deletes the folder just created.
                return false;
            }
            if (File.Exists(proConfigDBPath))
            {
                return false;
            }

            //添加项目临时配置文件的key(身份证)，创建时间，以及最后修改时间
            modProMain.ProName = HIS_DB.DEF_PROJECT_TEMP_FILE;
            modProMain.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            modProMain.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The random key length comes from KEY_HIS.RANDOM_PROJECT_LENGTH. The same key is
            // written into the XML file below.
            modProMain.ShmKey = CharDeal.GenerateCheckCode(KEY_HIS.RANDOM_PROJECT_LENGTH);
            // The project stays NOT_ENABLE until AddProjectTemp completes every later step.
            modProMain.State = STATE.NOT_ENABLE;
            modProMain.ShmPath = tempProPath;
            
            //创建xml文件
            CreatXmlFile(modProMain.ShmKey, hisConfigPath, modProMain.CreateTime, modProMain.ModifyTime);

            //复制新建项目模板的专用配置项目数据库到临时项目文件夹中
            CopyProConfigDBToFile(proConfigDBPath, true);

            //写入临时项目数据
            if (BllProjectMain.Instance().AddNoReturn(HIS_DB.GetSqlConn(proConfigDBPath), modProMain) != true)
            {
                return false;
            }

            //获取项目数据ID
            iProMainId_Pro = BllProjectMain.Instance().GetMaxId(HIS_DB.GetSqlConn(proConfigDBPath));

            // iProMainId_Pro comes from GetMaxId, so it relies on the record just added having the
            // highest Id.
            return true;
        }

        /// <summary>
        /// 添加项目分类附加信息
        /// </summary>
        /// <param name="iProMainId_Pro">项目数据ID</param>
        protected bool AddProjectDB(int iProMainId_Pro, string proConfigDBPath, string meterPath, string meterDiscPath)
        {
            try
            {
                ModProjectDB modProDB = new ModProjectDB();        // 实例化项目数据库类

                modProDB.ProjectMainId = iProMainId_Pro;     // 对象属性赋值
                // meterDiscPath begins with a backslash, so IndexOf returns 0 and DBName is the
                // whole relative path, leading backslash included.
                modProDB.DBName = meterDiscPath.Substring(meterDiscPath.IndexOf(@"\"));
                modProDB.DBDiscPath = meterDiscPath + HIS_DB.METER_CONFIG_PATH;
                modProDB.DBAbsPath = meterPath + HIS_DB.METER_CONFIG_PATH;
                // The meter key is written both to this record and to the XML file in the meter
                // folder.
                modProDB.DBKey = CharDeal.GenerateCheckCode(KEY_HIS.RANDOM_METER_LENGTH);
                modProDB.DBType = (short)1;
                modProDB.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                modProDB.DBCreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                modProDB.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                modProDB.DBState = (short)STATE.ENABLE;

                //添加项目附加信息数据库的记录
                BllProjectDB.Instance().Add(HIS_DB.GetSqlConn(proConfigDBPath), modProDB);            // 调用新建方法

                //新建xml文件
                CreatXmlFile(modProDB.DBKey, meterPath + HIS_DB.DEF_SHJ_METER_PATH, modProDB.CreateTime, modProDB.ModifyTime);

                // The template meter config database is copied last. An exception from any step,
                // including this copy, returns false.
                CopyMeterConfigToFile(meterPath + HIS_DB.METER_CONFIG_PATH, true);
            }
            catch { return false; }

            return true;
        }

        /// <summary>
        /// 获取项目存储数据库Path;若成功，返回true；若失败，返回false
        /// </summary>
        /// <param name="mainProPath">根项目文件夹路径</param>
        /// <param name="meterPath">每次获取的仪表文件夹路径</param>
        /// <param name="meterDiscPath">每次获取的仪表文件夹相对路径</param>
        public static bool GetProjectDBPath(string mainProPath, ref string meterPath, ref string meterDiscPath)
        {
            // Tries numbers 001, 002 and so on, and stops at the first folder that does not exist.
            // The counter grows before the limit check, so reaching 1000 returns false even when
            // candidate 999 is free; returned numbers run from 001 to 998.
            int meterPathId = 1;
            do                  // do循环表示每次循环都会创建新的计数目录
            {
                meterDiscPath = "\\"+HIS_DB.METER_CODE + meterPathId.ToString().PadLeft(3, '0');
                meterPath = mainProPath + meterDiscPath;
                meterPathId++ ;    // 计数每次创建新值
            } while (Directory.Exists(meterPath) && meterPathId < 1000);
            if (meterPathId >= 1000 )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取项目根目录下可用的临时项目路径
        /// </summary>
        /// <param name="mainTempProPath">根项目文件夹路径</param>
        /// <param name="tempProPath">每次获取的临时项目文件夹路径</param>
        public static bool GetTempProjectPath(string mainTempProPath, ref string tempProPath)
        {
            // Candidates are C1His, then C1His1, C1His2 and so on, with a 50 ms pause after each.
            // The counting matches GetProjectDBPath, so C1His98 is the last name that can be
            // returned.
            int pathId = 0;
            do
            {
                tempProPath = mainTempProPath + "\\C1His" + (pathId > 0 ? pathId.ToString() : "");
                pathId++;
                Thread.Sleep(50);
            } while (Directory.Exists(tempProPath) && (pathId < 100));
            if (pathId >= 100)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 新建xml文件
        /// </summary>
        /// <param name="ShmKey">共享内存在XML中的key值</param>
        /// <param name="FilePath">XML文件路径</param>
        /// <param name="CreatTime">文件创建时间</param>
        /// <param name="ModifyTime">文件修改时间</param>
        public static void CreatXmlFile(string ShmKey, string FilePath, string CreatTime, string ModifyTime)
        {
            // Builds one root element with three children in order: key, create time and modify
            // time. Save overwrites any existing file.
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlRoot = xmlDoc.CreateElement(SHM_XML_NODE.CONFIG);
            xmlDoc.AppendChild(xmlRoot);
            XmlElement xmlKeyNode = xmlDoc.CreateElement(SHM_XML_NODE.SHM_KEY);
            xmlKeyNode.InnerText = ShmKey;
            xmlRoot.AppendChild(xmlKeyNode);
            XmlElement xmlCreDateNode = xmlDoc.CreateElement(SHM_XML_NODE.CREATE_TIME);
            xmlCreDateNode.InnerText = CreatTime;
            xmlRoot.AppendChild(xmlCreDateNode);
            XmlElement xmlModDateNode = xmlDoc.CreateElement(SHM_XML_NODE.MODIFY_TIME);
            xmlModDateNode.InnerText = ModifyTime;
            xmlRoot.AppendChild(xmlModDateNode);

            xmlDoc.Save(FilePath);
        }

        /// <summary>
        /// 获取程序启动目录，位于盘符根目录时只保留盘符
        /// </summary>
        /// <returns>程序启动目录(根目录时例 "C:")</returns>
        private string DirStartup()
        {
            // A path of three characters or fewer is a drive root such as C:\. Cutting it to C:
            // drops the trailing separator, so the result has the same form as other startup
            // paths.
            String strStartupDir = Application.StartupPath;
            if (strStartupDir.ToString().Length <= 3)
            {
                strStartupDir = strStartupDir.Substring(0, 2);
            }
            return strStartupDir;
        }

        /// <summary>
        /// 复制项目配置数据库到文件夹中
        /// </summary>
        /// <param name="TargetFile">新建文件路径</param>
        /// <param name="isOverWrite">是否允许改写原文件</param>
        public static void CopyProConfigDBToFile(string TargetFile, bool isOverWrite)
        {
            // Same drive-root trimming as DirStartup, then the project config template is copied.
            // File.Copy throws if the template file is missing.
            string strStartupDir = Application.StartupPath;          // 获取当前程序启动默认路径
            if (strStartupDir.ToString().Length <= 3)
            {
                strStartupDir = strStartupDir.Substring(0, 2);
            }
            string SourFile = strStartupDir + HIS_DB.DB_TP_PATH + HIS_DB.PROJECT_CONFIG_PATH;
            File.Copy(SourFile, TargetFile, isOverWrite);
        }

        /// <summary>
        /// 复制HIS数据库到文件夹中
        /// </summary>
        /// <param name="TargetFile">新建文件路径</param>
        /// <param name="isOverWrite">是否允许改写原文件</param>
        public static void CopyMeterConfigToFile(string TargetFile, bool isOverWrite)
        {
            string strStartupDir = Application.StartupPath;          // 获取当前程序启动默认路径
            if (strStartupDir.ToString().Length <= 3)
            {
                strStartupDir = strStartupDir.Substring(0, 2);
            }
            string SourFile = strStartupDir + HIS_DB.DB_TP_PATH + HIS_DB.METER_CONFIG_PATH;
            File.Copy(SourFile, TargetFile, isOverWrite);
        }


        #region 仪表数据库信息添加
        /// <summary>
        /// 添加仪表文件信息
        /// </summary>
        /// <param name="meterPath">添加仪表文件所参照的仪表路径</param>
        /// <param name="modMeDB">仪表数据类</param>
        protected bool AddMeterDBInfo(string meterPath, ModMeDBInfo modMeDB)
        {

            string meterDBName = string.Empty;
            string meterDBPath = string.Empty;
            string meterDBDiscPath = string.Empty;
            // Order: pick a free file name, copy the template, insert the record as NOT_ENABLE,
            // read back its Id, write the key into the new database, then switch the record to
            // ENABLE.
            try
            {
                if (!GetMeterDBPath(meterPath, ref meterDBPath, ref meterDBDiscPath, ref meterDBName))
                {
                    return false;
                }
                CopyMeterDBToFile(meterDBPath, true);

                //仪表存储数据库绝对路径
                modMeDB.DBName = meterDBName;
                modMeDB.DBKey = CharDeal.GenerateCheckCode(KEY_HIS.RANDOM_METER_DB_LENGTH);
                modMeDB.DBAbsPath = meterDBPath;
                modMeDB.DBDiscPath = meterDBDiscPath;
                modMeDB.DBState = (short)STATE.NOT_ENABLE;

                BllMeDBInfo.Instance().AddNoReturn(HIS_DB.GetSqlConn(meterPath + HIS_DB.METER_CONFIG_PATH), modMeDB);
                // The new record's Id is taken as the highest Id in the table.
                modMeDB.Id = BllMeDBInfo.Instance().GetMaxID(HIS_DB.GetSqlConn(meterPath + HIS_DB.METER_CONFIG_PATH));

                ModDBKey modDBKey = new ModDBKey();
                modDBKey.Id = (short)0;
                modDBKey.KeyCode = modMeDB.DBKey;
                modDBKey.CreateTime = DateTime.Now;
                // The same key as in the meter config record is stored inside the new data
                // database.
                BllDBKey.Instance().AddNoReturn(HIS_DB.GetSqlConn(meterDBPath), modDBKey);

                //正式投入使用后改变状态为可用
                modMeDB.DBState = (short)STATE.ENABLE;
                // Runs only after both writes succeed. An exception before this point returns
                // false and leaves the record NOT_ENABLE.
                BllMeDBInfo.Instance().Update(HIS_DB.GetSqlConn(meterPath + HIS_DB.METER_CONFIG_PATH), modMeDB);
            }
            catch
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Same startup-path trimming as the other copy helpers; the source is the meter data
        /// database template.
        /// </summary>
        public static void CopyMeterDBToFile(string TargetFile, bool isOverWrite)
        {
            string Path = Application.StartupPath;          // 获取当前程序启动默认路径
            if (Path.ToString().Length <= 3)
            {
                Path = Path.Substring(0, 2);
            }
            string SourFile = Path + HIS_DB.DB_TP_PATH + HIS_DB.METER_DB_PATH;
            File.Copy(SourFile, TargetFile, isOverWrite);
        }

        /// <summary>
        /// 获取仪表存储数据库Path;若成功，返回true；若失败，返回false
        /// </summary>
        /// <param name="mainMeterPath">仪表文件夹路径</param>
        /// <param name="meterDBPath">每次获取的文件路径</param>
        public static bool GetMeterDBPath(string mainMeterPath, ref string meterDBPath, ref string meterDBDiscPath, ref string meterDBName)
        {
            int meterPathId = 1;
            do                  // do循环表示每次循环都会创建新的计数目录
            {
                // Names are padded to 4 digits, 0001 to 9999. The loop checks File.Exists on
                // the database file path.
                meterDBName = HIS_DB.METER_DB_CODE + meterPathId.ToString().PadLeft(4, '0');
                meterDBDiscPath = "\\" + meterDBName + FILE_BACK.MDB;
                meterDBPath = mainMeterPath + meterDBDiscPath;
                meterPathId++;
            } while (File.Exists(meterDBPath) && meterPathId < 10000);
            // Same counting as GetProjectDBPath: reaching 10000 returns false, so returned file
            // numbers run from 0001 to 9998.
            if (meterPathId >= 10000)
            {
                return false;
            }
            return true;
        }
        #endregion
        #endregion
    }
}
