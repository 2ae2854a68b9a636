/*
 * Saves meter readings to per-meter databases on a background thread and writes the main and
 * detail records that describe each capture. Init stores the meter list and adapter and starts
 * SaveThread, which polls about every 20 ms. For each real-time meter whose send interval has
 * elapsed, it opens an OLE DB command when the meter has none, saves data through the adapter, and
 * calls AddRTRecord until the opening records are added. Exit stops and joins that thread, then
 * finalizes or inserts each meter's records and disposes its command. The detail object meDataDtl
 * and the last opened command are shared by these steps.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using DBAccess;
using Device;
using System.Threading;
using Assistant;
using General;
using Model.DB;

using Model;


namespace Manager
{
    public class DataSaveManager
    {
        #region 保存数据
        /// <summary>
        /// Starts true so a manager that was never initialized counts as stopped. Init clears it
        /// before the thread starts, and SaveThread reads it once at the top of each pass.
        /// </summary>
        protected bool _exit = true;//是否退出线程

        protected Thread _DataSaveThread;
        /// <summary>
        /// The same list object the caller passed in; both SaveThread and Exit walk it, so Init
        /// must run before Exit.
        /// </summary>
        protected List<Device.Meter> _meterList;
        protected IDBAdapter _dbAdapter;
        /// <summary>
        /// Returns false only when creating or configuring the thread throws, after showing the
        /// message in a message box; by then _exit, the list and the adapter are already set. Start
        /// is outside the try, so an exception from it reaches the caller instead of becoming
        /// false.
        /// </summary>
        public bool Init(List<Device.Meter> meterList,
                         IDBAdapter dbAdapter)
        {
            _exit = false;

            _meterList = meterList;
            _dbAdapter = dbAdapter;

            try
            {
                _DataSaveThread   = new Thread(SaveThread);
                _DataSaveThread.Name = "DataSaveThread";
                // A background thread does not keep the process alive if Exit is never called.
                _DataSaveThread.IsBackground = true;


            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
            
            //调用方法,开启线程
            _DataSaveThread.Start();

            return true;
        }

        /// <summary>
        /// 退出保存线程
        /// </summary>
        public void Exit()
        {
            // Stops the save loop and waits for its current pass, so no command below is still in use.
            _exit = true;
            if (_DataSaveThread != null)
            {
                // Returns once SaveThread sees _exit at the top of a pass, so at most the current
                // pass and its 20 ms sleep are waited for.
                _DataSaveThread.Join();
            }
            // Each meter takes at most one of the two branches below, chosen by ReadRealDataState
            // (1 or 0), and its command is disposed either way.
            for (int i = 0; i < _meterList.Count; i++)
            {
             
            	// Real-time capture: its main and detail records were already added by
            	// AddRTRecord (AddRet), so here they are updated with the final time range and status.
            	if ( _meterList[i].ModReadHis.ReadRealDataState == 1  &&  _meterList[i].AIData != null && _meterList[i].AddRet)
                {
            
                    string BPath = _meterList[i].controlerInfo.MeterDBPath;
                    string BName = _meterList[i].controlerInfo.MeterDBName;
                    // Cuts the file name plus four more characters off the meter database path,
                    // keeping the folder with its trailing separator. For example, with
                    // D:\Data\M1.mdb and M1, 14 - 2 - 4 = 8 characters remain, giving D:\Data\. A
                    // path shorter than the name plus four throws ArgumentOutOfRangeException.
                    string strPath = BPath.Substring(0, BPath.Length - BName.Length-4);
                    // The configuration database is expected in the same folder as the meter
                    // database.
                    string strDbPath = strPath + HIS_DB.METER_CONFIG;

                    // AddRet is set only after AddRTRecord returns true, and it stores this
                    // meter's key in _rtMainId before it returns true, so the lookup below finds
                    // an entry.
                    Model.DB.MeterCfg.ModMeDataMain MeDataMainEnd = new Model.DB.MeterCfg.ModMeDataMain();

                    // The update finds the main row by the Id that AddRTRecord recorded for this meter.
                    MeDataMainEnd.Id = _rtMainId[_meterList[i]];
                    MeDataMainEnd.RecordName = _meterList[i].controlerInfo.MeterDBName;
                    MeDataMainEnd.MeDataCfgMainId = _meterList[i].controlerInfo.modMeDataCfgMain.Id;
                    Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.INFO, "使用ID：" + MeDataMainEnd.MeDataCfgMainId.ToString());
                    try
                    {
                        MeDataMainEnd.AllBeginTime = _dbAdapter.GetStartTime(_meterList[i].M_MyCom_MeterConfig, _meterList[i].controlerInfo.MeterDBName);
                        MeDataMainEnd.AllEndTime = _dbAdapter.GetEndTime(_meterList[i].M_MyCom_MeterConfig, _meterList[i].controlerInfo.MeterDBName);
                    }
                    catch
                    {
                        MeDataMainEnd.AllBeginTime = Convert.ToDateTime(_meterList[i].StartTime);
                        MeDataMainEnd.AllEndTime = Convert.ToDateTime(_meterList[i].EndTime);
                    }
                    MeDataMainEnd.GridColor = DEF_MULCURVE_PARA_SETTING.GRID_COLOR;
                    MeDataMainEnd.BackColor = DEF_MULCURVE_PARA_SETTING.BACK_COLOR;
                    MeDataMainEnd.XGrid = DEF_MULCURVE_PARA_SETTING.XGRID;
                    MeDataMainEnd.YGrid = DEF_MULCURVE_PARA_SETTING.YGRID;
                    MeDataMainEnd.ShowGrid = 1;
                    // A DateTime.MinValue time means no range was found, so the record is left not
                    // enabled.
                    if ((MeDataMainEnd.AllBeginTime == DateTime.MinValue) || (MeDataMainEnd.AllEndTime == DateTime.MinValue))
                    {
                        MeDataMainEnd.AMState = (short)STATE.NOT_ENABLE;
                    }
                    else
                    {
                         MeDataMainEnd.AMState = (short)STATE.ENABLE;
                    }
                    
                    MeDataMainEnd.DelTime = string.Empty;
                    // The real-time branch takes its channel count from viewModMeterInfo; the
                    // history branch below uses ModReadHis.ChNumber instead.
                    MeDataMainEnd.ReadChlNum = (int)_meterList[i].viewModMeterInfo.ChNumber;
                    // A failed main update skips only this meter's detail update; later meters are
                    // still finalized and disposed.
                    if (Bll.MeterCfg.BllMeDataMain.Instance().Update(HIS_DB.GetSqlConn(strDbPath), MeDataMainEnd))
                    {
                        // Links the detail to the same main row.
                        meDataDtl.MeDataMainId = MeDataMainEnd.Id;
                        meDataDtl.FileName = _meterList[i].controlerInfo.MeterDBName;
                        meDataDtl.HisChanNum = (short)_meterList[i].generalInfo.numAI;
                        meDataDtl.BeginTime = MeDataMainEnd.AllBeginTime;
                        meDataDtl.EndTime = MeDataMainEnd.AllEndTime;
                        meDataDtl.SaveDBInfoId = _meterList[i].MeDBInfoId;
                        meDataDtl.TableName = _meterList[i].controlerInfo.MeterDBName;
                        meDataDtl.ADState = (short)STATE.ENABLE;
                        meDataDtl.FileGetTypeId = (short)FILE_GET_TYPE.REAL_COMM;
                        // meDataDtl is one shared object, so any field not set above keeps the
                        // value left by the last add or update.
                        Bll.MeterCfg.BllMeDataDtl.Instance().Update(HIS_DB.GetSqlConn(strDbPath), meDataDtl);
                    }
                }

                #region "保存历史数据"
                // History captures get new main and detail rows here instead of updates, since
                // AddRTRecord only handles real-time meters.
                if (_meterList[i].ModReadHis.ReadRealDataState == 0 && _meterList[i].controlerHISData != null)
                {
                    string BPath = _meterList[i].controlerInfo.MeterDBPath;
                    string BName = _meterList[i].controlerInfo.MeterDBName;
                    string strPath = BPath.Substring(0, BPath.Length - BName.Length-4);
                    string strDbPath = strPath + HIS_DB.METER_CONFIG;

                    Model.DB.MeterCfg.ModMeDataMain MeDataMainEnd = new Model.DB.MeterCfg.ModMeDataMain();

                    MeDataMainEnd.RecordName = _meterList[i].controlerInfo.MeterDBName;
                    MeDataMainEnd.MeDataCfgMainId = _meterList[i].controlerInfo.modMeDataCfgMain.Id;
                    // The times are read only when the meter has a command. Any failure is
                    // ignored, so the times keep the new object's defaults, and the checks below
                    // treat those as missing when they equal DateTime.MinValue.
                    try
                    {
                        if (_meterList[i].M_MyCom_MeterConfig != null)
                        {
                            MeDataMainEnd.AllBeginTime = _dbAdapter.GetStartTime(_meterList[i].M_MyCom_MeterConfig, _meterList[i].controlerInfo.MeterDBName);
                            MeDataMainEnd.AllEndTime = _dbAdapter.GetEndTime(_meterList[i].M_MyCom_MeterConfig, _meterList[i].controlerInfo.MeterDBName);
                        }
                        
                    }
                    catch
                    {

                    }
                    MeDataMainEnd.GridColor = DEF_MULCURVE_PARA_SETTING.GRID_COLOR;
                    MeDataMainEnd.BackColor = DEF_MULCURVE_PARA_SETTING.BACK_COLOR;
                    MeDataMainEnd.XGrid = DEF_MULCURVE_PARA_SETTING.XGRID;
                    MeDataMainEnd.YGrid = DEF_MULCURVE_PARA_SETTING.YGRID;
                    MeDataMainEnd.ShowGrid = 1;
                    MeDataMainEnd.ReadChlNum = _meterList[i].ModReadHis.ChNumber;
                    // Enabled only when every frame arrived and both times were found. For
                    // example, a ReceivePercent of 99 gives NOT_ENABLE even with a valid range.
                    if ((_meterList[i].commStatistic.ReceivePercent == 100) && (MeDataMainEnd.AllBeginTime != DateTime.MinValue) && (MeDataMainEnd.AllEndTime != DateTime.MinValue))
                    {
                        MeDataMainEnd.AMState = (short)STATE.ENABLE;
                    }
                    else
                    {
                        MeDataMainEnd.AMState = (short)STATE.NOT_ENABLE;
                    }
                    
                    MeDataMainEnd.DelTime = string.Empty;
                    Bll.MeterCfg.BllMeDataMain.Instance().AddNoReturn(HIS_DB.GetSqlConn(strDbPath), MeDataMainEnd);

                    // Finds the row just inserted by reading the largest main ID, so no other main
                    // insert may run between these two calls.
                    meDataDtl.MeDataMainId = Bll.MeterCfg.BllMeDataMain.Instance().GetMaxID(HIS_DB.GetSqlConn(strDbPath));
                    meDataDtl.FileName = _meterList[i].controlerInfo.MeterDBName;
                    meDataDtl.HisChanNum = (short)_meterList[i].generalInfo.numAI;
                    meDataDtl.BeginTime = MeDataMainEnd.AllBeginTime;
                    meDataDtl.EndTime = MeDataMainEnd.AllEndTime;
                    meDataDtl.SaveDBInfoId = _meterList[i].MeDBInfoId;
                    meDataDtl.TableName = _meterList[i].controlerInfo.MeterDBName;
                    meDataDtl.FileGetTypeId = (short)FILE_GET_TYPE.HIS_COMM;
                    // The same test as for the main row, so the main and detail records always get
                    // matching states.
                    if ((_meterList[i].commStatistic.ReceivePercent == 100) && (MeDataMainEnd.AllBeginTime != DateTime.MinValue) && (MeDataMainEnd.AllEndTime != DateTime.MinValue))
                    {
                        meDataDtl.ADState = (short)STATE.ENABLE;
                    }
                    else
                    {
                        meDataDtl.ADState = (short)STATE.NOT_ENABLE;
                    }
                    Bll.MeterCfg.BllMeDataDtl.Instance().AddNoReturn(HIS_DB.GetSqlConn(strDbPath), meDataDtl);
                }
                #endregion
                // Runs for every meter that has a command, whichever branch ran above.
                if (_meterList[i].M_MyCom_MeterConfig != null)
                {
                    _meterList[i].M_MyCom_MeterConfig.Dispose();
                }
            }
        }
        /// <summary>
        /// Does nothing and returns true for meters not in real-time state. Otherwise it inserts a
        /// main and a detail row, both not enabled, which Exit later updates with the final range
        /// and state. It returns false if either insert fails; the caller then leaves AddRet false
        /// and tries again at the next due save.
        /// </summary>
        public bool AddRTRecord(Meter meter)
        {
           
        	if ( meter.ModReadHis.ReadRealDataState == 1 )
            {
        
                string BPath = meter.controlerInfo.MeterDBPath;
                string BName = meter.controlerInfo.MeterDBName;
                string strPath = BPath.Substring(0, BPath.Length - BName.Length-4);
                string strDbPath = strPath + HIS_DB.METER_CONFIG;
                Model.DB.MeterCfg.ModMeDataMain meDataMain = new Model.DB.MeterCfg.ModMeDataMain();
                meDataMain.RecordName = meter.controlerInfo.MeterDBName;
                meDataMain.MeDataCfgMainId = meter.controlerInfo.modMeDataCfgMain.Id;
                meDataMain.AllBeginTime = Convert.ToDateTime(meter.StartTime);

                meDataMain.AllEndTime = Convert.ToDateTime(meter.EndTime);
                meDataMain.GridColor = DEF_MULCURVE_PARA_SETTING.GRID_COLOR;
                meDataMain.BackColor = DEF_MULCURVE_PARA_SETTING.BACK_COLOR;
                meDataMain.XGrid = DEF_MULCURVE_PARA_SETTING.XGRID;
                meDataMain.YGrid = DEF_MULCURVE_PARA_SETTING.YGRID;
                meDataMain.ShowGrid = 1;
                // Starts not enabled; Exit sets the final state once the time range is known.
                meDataMain.AMState = (short)STATE.NOT_ENABLE;
                meDataMain.DelTime = string.Empty;
                meDataMain.ReadChlNum = (int)meter.viewModMeterInfo.ChNumber;

                if (!Bll.MeterCfg.BllMeDataMain.Instance().AddNoReturn(HIS_DB.GetSqlConn(strDbPath), meDataMain))
                {
                    return false;
                }
                // Takes the newest ID, so the main insert must stay right before this call.
                meDataDtl.MeDataMainId = Bll.MeterCfg.BllMeDataMain.Instance().GetMaxID(HIS_DB.GetSqlConn(strDbPath));
                // Stored before the detail insert, and a retry overwrites it with the newer ID.
                _rtMainId[meter] = meDataDtl.MeDataMainId;
                meDataDtl.FileName = meter.controlerInfo.MeterDBName;
                meDataDtl.HisChanNum = (short)meter.generalInfo.numAI;
                meDataDtl.BeginTime = meDataMain.AllBeginTime;
                meDataDtl.EndTime = meDataMain.AllEndTime;
                meDataDtl.SaveDBInfoId = meter.MeDBInfoId;
                meDataDtl.TableName = meter.controlerInfo.MeterDBName;
                // FileGetTypeId is not set here; SaveThread sets REAL_COMM on the shared meDataDtl
                // just before calling this method.
                meDataDtl.ADState = (short)STATE.NOT_ENABLE;
                if (!Bll.MeterCfg.BllMeDataDtl.Instance().AddNoReturn(HIS_DB.GetSqlConn(strDbPath), meDataDtl))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 线程调用的方法
        /// </summary>
        private void SaveThread()
        {
            
            //写线程循环
            while (true)
            {
                // The flag is checked only here, so a pass already under way finishes before the
                // thread ends.
                if (_exit == true)
                {
                    Syslog.Instance.CommThreadLog(Syslog.LOG_LEVEL.INFO, "SaveThread Exit");
                    break;
                }
            
                // One timestamp for the whole pass, so every meter is measured against the same
                // moment.
                DateTime currentTime = DateTime.Now;
                #region 保存
                foreach (Meter meter in _meterList)
                {
                    if ( meter.ModReadHis.ReadRealDataState  == 1 )
                    {
                        // The send interval is reloaded from the project configuration on every
                        // pass until the opening records exist; after that, the last loaded value
                        // stays.
                        if (meter.controlerInfo.ProPath != null && !meter.AddRet)
                        {
                            meter.commStatistic.SendInterval = Bll.ProjectCfg.BllReadRealTask.Instance().GetReadRealInter(HIS_DB.ACCESS_DB_DEFCONN + meter.controlerInfo.ProPath + HIS_DB.PROJECT_CONFIG_PATH);
                        }
                        // The interval is compared with TotalSeconds. For example, with
                        // SendInterval 5 and DSaveTime 10:00:00, a pass at 10:00:04.98 gives 4.98
                        // and skips, and the pass at 10:00:05.00 saves.
                        TimeSpan deltaTimeS = currentTime - meter.DSaveTime;
                        if (deltaTimeS.TotalSeconds >= meter.commStatistic.SendInterval)
                        {
                            // Updated before the connection attempt, so a failed open waits a full
                            // interval before the next try.
                            meter.DSaveTime = currentTime;

                            if (meter.M_MyCom_MeterConfig == null)
                            {
                                // On success the meter takes the command just created. The
                                // manager's own fields are replaced by the next meter's open, so
                                // from then on each meter's command belongs to that meter until
                                // Exit disposes it.
                                if (!InitDbConnAndPara(meter.controlerInfo.MeterDBPath))
                                {
                                    continue;
                                }
                                meter.M_MyCom_MeterConfig = m_MyCom;
                            }
                            
                            
                                // Nothing is saved until the meter has a data time.
                                if (meter.DTime != DateTime.MinValue)
                                {
                                    meDataDtl.FileGetTypeId = (short)FILE_GET_TYPE.REAL_COMM;
                                    _dbAdapter.SaveRTData(meter.M_MyCom_MeterConfig, meter, meter.controlerInfo.MeterDBPath, meter.controlerInfo.MeterDBName);
                                    if (!meter.AddRet)
                                    {
                                        // Opening records are added only after at least one save
                                        // has gone to the meter database.
                                        if (AddRTRecord(meter))
                                        {
                                            meter.AddRet = true;
                                        }
                                    }
                                }
                            
                        }
                    }

                }
                #endregion

                //暂停, 释放CPU资源
                Syslog.Instance.CommThreadLog(Syslog.LOG_LEVEL.DEBUG, "SaveThread tick");
                // This sleep sets how late a due save can be and adds to how long Exit's Join may
                // wait.
                System.Threading.Thread.Sleep(20);
            }
        }
       
        private MeterDBSave meterDBSave = MeterDBSave.Instance;
        /// <summary>
        /// Holds the connection and command from the latest successful InitDbConnAndPara call.
        /// </summary>
        OleDbConnection m_MyCon = null;
        OleDbCommand m_MyCom = null;
        OleDbCommand M_MyCom_ProjectConfig = null;
        //连接数据库
        protected bool InitDbConnAndPara(string strDbPath)
        {
            try
            {
                // Returns false on any failure and keeps no error detail. m_MyCom then still holds
                // the previous command, which the caller then does not assign.
                m_MyCon = new OleDbConnection(HIS_DB.GetSqlConn(strDbPath) + ";Jet OLEDB:Database Password=" + PassWord.PWordValue + ";Persist Security Info=true");
                m_MyCon.Open();
                // A new command bound to the connection just opened; SaveThread hands it to the
                // meter.
                m_MyCom = new OleDbCommand();
                m_MyCom.Connection = m_MyCon;
            }
            catch (Exception ex)
            {
              
                return false;
            }
            return true;
        }
        /// <summary>
        /// One detail object shared by AddRTRecord, SaveThread and Exit; its fields persist between
        /// uses.
        /// </summary>
        Model.DB.MeterCfg.ModMeDataDtl meDataDtl = new Model.DB.MeterCfg.ModMeDataDtl();
        // Main row ID of each real-time meter's opening record, kept for Exit.
        private Dictionary<Meter, int> _rtMainId = new Dictionary<Meter, int>();
        #region ADO
        ADODB.Connection m_Cn = null;
        ADODB.Recordset m_Rs = null;
        
        /// <summary>
        /// Creates a data holder with Id 0 and the given channel count, then opens the ADO
        /// connection and table; returns false on any exception from either step.
        /// </summary>
        protected bool InitDbConnAndPara1(string strDbPath, UInt32 iChlNum, string FileName)
        {
            try
            {

                m_DataSave = new DataSave();
                m_DataSave.Id = 0;
                m_DataSave.ChanCount = iChlNum;
                OpenADODB(strDbPath, FileName);


            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Opens a connection to the meter database and a keyset cursor with optimistic locking
        /// over the whole named table.
        /// </summary>
        protected void OpenADODB(string strDbPath,string FileName)
        {
             string ConnString = HIS_DB.GetSqlConn(strDbPath);
                 m_Cn = new ADODB.Connection();
                // The base connection string comes from the database path, with PassWord.Constr
                // appended.
                m_Cn.ConnectionString = ConnString + PassWord.Constr;
                m_Cn.Open(m_Cn.ConnectionString, "", "", (int)ADODB.ConnectOptionEnum.adConnectUnspecified);
          
            m_Rs = new ADODB.Recordset();
            // Brackets the table name and doubles any closing bracket inside it. For example, A]B
            // becomes [A]]B], and a null name becomes [].
            string tableName = "[" + (FileName ?? string.Empty).Replace("]", "]]") + "]";
            m_Rs.Open("select * from " + tableName, m_Cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, 1);

        }
        /// <summary>
        /// Closes the recordset before its connection; it requires a prior OpenADODB that
        /// succeeded, or the fields are still null.
        /// </summary>
        protected void CloseADODB()
        {
            m_Rs.Close();
            m_Cn.Close();


        }
        #endregion
        #endregion
        #region Declare
        //申请数据对象，保存数据用
        private DataSave m_DataSave = null;
        #endregion
    }
}
