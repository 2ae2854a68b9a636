/*
 * Holds the shared meter list together with the database adapter, protocol and communication
 * process, which other code reads through its properties. The single instance is built on first
 * access to Instance, and its constructor picks the adapter from the XML config.
 * ReadAllMetersFromDB fills the meter list through the adapter in a fixed order: load the meters,
 * attach their history read info, then create the meter databases. RemoveMeter changes only the
 * read time of one meter's queued command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBAccess;
using Device;
using CommProc;
using General;
using XMLConfig = General.XMLConfig;
using Assistant;
using Protocol;
using Model.DB;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Manager
{
    /// <summary>
    /// 仪表管理器。
    /// </summary>
	public class MeterManager
	{
		//协议类
		protected IProtocol _Protocol = null;

		//通讯过程
		protected CommProc.DeCommProc _commProc = null;

        //当前所有仪表单元列表
        protected List<Meter> _MeterList = new List<Meter>();

        //保存数据线程需要
        protected IDBAdapter _dbAdapter;
        /// <summary>
        /// Set only by the Instance getter.
        /// </summary>
        private static MeterManager _instance;

        #region 构造函数
        /// <summary>
        /// Picks the adapter from config: the XML adapter when xmlDB is nonzero, otherwise a
        /// strategy by name. An unknown DBClass leaves _dbAdapter null, and later calls fail.
        /// </summary>
        protected MeterManager()
        {
            if (General.XMLConfig.Instance.debugPara.xmlDB != 0)
            {
                _dbAdapter = new XMLDBAdapter();
            }
            else
            {
                switch (General.XMLConfig.Instance.debugPara.DBClass)
                {
                    case "U6StandardStrategy":
                        _dbAdapter = new MeterStrategy();
                        break;
                }
            }
        }
        #endregion

        #region Singleton

        public static MeterManager Instance
        {
            get
            {
                // The first access builds the manager, which is when the XML config is read. Later
                // accesses return the same object.
                if (_instance == null)
                {
                    _instance = new MeterManager();
                }
                return _instance;
            }
        }
        #endregion

        /// <summary>
        /// 从仪表数据库读取实时任务参数
        /// </summary>
       	public bool ReadAllMetersFromDB(string StartUp,string HisConfigPath,string proPath)
        {
            // Connection string for the project config database under proPath. The table of meter
            // database names read from it is passed to each adapter step below.
            string strDbPath = HIS_DB.GetSqlConn(proPath + HIS_DB.PROJECT_CONFIG_PATH);
            DataTable dtMeterDBName = Bll.MeterCfg.BllPubOperate.Instance().GetMeterDBName(strDbPath);
            // GetAllMeters takes _MeterList by ref, so the next two calls get the list as that
            // call left it.
            _dbAdapter.GetAllMeters(proPath,HisConfigPath,ref _MeterList,dtMeterDBName);
            _dbAdapter.GetReadHisInfo(proPath, _MeterList, dtMeterDBName);
            _dbAdapter.CreatDB(StartUp, proPath, _MeterList);
            // There is no try/catch here, so adapter failures surface as exceptions; otherwise the
            // result is true.
            return true;
        }

        /// <summary>
        /// Only for real-time mode with more than one meter: it pushes the meter's next command 60
        /// s later so the others get the link first. Matches by reference to viewModMeterInfo.
        /// </summary>
        public void RemoveMeter(CommDevice commDevice)
        {
            // With one meter or none, the call changes nothing.
            if (_MeterList.Count > 1)
            {
                if (XMLConfig.Instance.controlerPara.RTCommEnable == 1)
                {
                    for (int i = 0; i < MeterList.Count; i++)
                    {
                        if (((CommDevice)MeterList[i]).viewModMeterInfo == commDevice.viewModMeterInfo)
                        {
                            // A matching meter with no queued command is skipped, and the search
                            // continues through the rest of the list.
                            if (((CommDevice)MeterList[i]).nextCmdFrame != null)
                            {
                                ((CommDevice)MeterList[i]).nextCmdFrame.ReadTime = DateTime.Now.AddSeconds(20 + 40);
                                return;
                            }
                        }
                    }
                }
                else if (XMLConfig.Instance.controlerPara.HISCommEnable == 1)
                {
                   
                }


            }
        }

        #region 属性
        /// <summary>
        /// Copies the protocol reference, so setting Protocol later does not change devices that
        /// are already bound.
        /// </summary>
        protected void BindAssistant(CommDevice commDevice)
		{
			commDevice.protocol = _Protocol;
		}

		public List<Meter> MeterList
		{
			get	{return _MeterList;}
		}

      
        protected int _CurMeterIndex;
		public int CurMeterIndex
		{
			get	{return _CurMeterIndex;}
			set	{_CurMeterIndex = value;}
		}

       
		/// <summary>
		/// 数据库适配器
		/// </summary>
		public IDBAdapter dbAdapter
		{
			// A value set here replaces the adapter the constructor chose, and ReadAllMetersFromDB
			// then uses it.
			get { return _dbAdapter;}
			set {_dbAdapter = value;}
		}

		public CommProc.DeCommProc commProc
		{
			get { return _commProc; }
			set { _commProc = value; }
		}

		/// <summary>
		/// 仪表规约类
		/// </summary>
		public Protocol.IProtocol Protocol
		{
			set 
			{
				this._Protocol = value;
			}
			get 
			{
				return _Protocol;
			}
		}
		#endregion
	}
}
