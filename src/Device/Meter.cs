/*
 * Holds the state of one polled instrument for a communication device. This includes AI/AO/DI/DO
 * channel arrays, counters and timestamps for real-time and history reads, and OleDb connection
 * and command objects that are supplied from outside. Almost every member is a plain get/set pair.
 * The logic lives in the constructor, which splits the incoming DeviceInfo between the base class
 * and this class, and in the controlerHISData getter, which builds the history buffer lazily. That
 * getter sizes the buffer according to which read mode XMLConfig enables.
 */
using System;
using General;
using Comm.Media;
using Model.Meter;

namespace Device
{
	//新增控制智能模块仪器的设备类型，读取模式：实时轮读、历时统一采集
    public class Meter : CommDevice
    {
        /// <summary>
        /// Starts as a default instance, so generalConfig is non-null unless a caller assigns null.
        /// </summary>
        private GeneralConfig _generalConfig = new GeneralConfig();
        /// <summary>
        /// Its ChNumber sizes the history buffer when history reading is enabled. Replacing it
        /// through ModReadHis only matters if done before controlerHISData is first read.
        /// </summary>
        private Model.DB.ProjectCfg.ModReadHis _modReadHis = new Model.DB.ProjectCfg.ModReadHis();

        /// <summary>
        /// These three OleDb objects stay null until assigned through their properties. Nothing in
        /// this class opens, executes or disposes them.
        /// </summary>
        private System.Data.OleDb.OleDbConnection _m_MyCon = null;
        private System.Data.OleDb.OleDbCommand _m_MyCom_MeterConfig = null;
        private System.Data.OleDb.OleDbCommand _m_MyCom_ProjectConfig = null;

        /// <summary>
        /// Guards only the lazy creation inside the controlerHISData getter, not the setter or
        /// other fields.
        /// </summary>
        private readonly object _hisDataLock = new object();

        /// <summary>
        /// The base class receives only info.viewModMeterInfo, while the whole DeviceInfo is kept
        /// in controlerInfo.
        /// </summary>
        public Meter(Model.Meter.DeviceInfo info)
            : base(info.viewModMeterInfo)
        {
            controlerInfo = info;
            // Seeds the last-save time with construction time, so DSaveTime is never
            // default(DateTime) unless it is reassigned.
            _dSaveTime = DateTime.Now;
        }

        #region 成员变量

        private DeviceInfo _controlerInfo;
        /// <summary>
        /// The four channel arrays are null until assigned. This class never sizes or fills them.
        /// </summary>
        private ChannelData[] _AIData;
        private ChannelData[] _AOData;
        private ChannelData[] _DIData;
        private ChannelData[] _DOData;
        /// <summary>
        /// Created on first read of controlerHISData and reused after that.
        /// </summary>
        private HISData _controlerHISData;
        #endregion

        public GeneralConfig generalConfig
        {
            get { return _generalConfig; }
            set { _generalConfig = value; }
        }


        /// <summary>
        /// 测量智能模块AI信号
        /// </summary>
         public ChannelData[] AIData
        {
            get
            {
                return _AIData;
            }
            set
            {
                _AIData = value;
            }
        }

         /// <summary>
         /// 测量智能模块DI信号
         /// </summary>
         public ChannelData[] DIData
         {
             get
             {
                 return _DIData;
             }
             set
             {
                 _DIData = value;
             }
         }

         /// <summary>
         /// 测量智能模块AO信号
         /// </summary>
         public ChannelData[] AOData
         {
             get
             {
                 return _AOData;
             }
             set
             {
                 _AOData = value;
             }
         }

         /// <summary>
         /// 测量智能模块DO信号
         /// </summary>
         public ChannelData[] DOData
         {
             get
             {
                 return _DOData;
             }
             set
             {
                 _DOData = value;
             }
         }
        
 

        /// <summary>
        /// Lazily builds the history buffer with a channel count taken from the enabled read mode.
        /// </summary>
        public HISData controlerHISData
        {
            get
            {
                // Taking the lock means two threads reading this for the first time cannot each
                // build and return a different buffer.
                lock (_hisDataLock)
                {
                    if (_controlerHISData == null)
                    {
                        // History mode wins when both flags are 1. For example, with
                        // HISCommEnable=1, RTCommEnable=1, ModReadHis.ChNumber=8 and
                        // viewModMeterInfo.ChNumber=16, the buffer gets 8 channels.
                        if (XMLConfig.Instance.controlerPara.HISCommEnable == 1)
                        {
                            _controlerHISData = new HISData(this._modReadHis.ChNumber);
                        }
                        else if (XMLConfig.Instance.controlerPara.RTCommEnable == 1)
                        {
                            // ChNumber is cast to int for the HISData constructor. If neither flag
                            // equals 1, the field stays null and the next read tries again.
                            _controlerHISData = new HISData((int)base.viewModMeterInfo.ChNumber);
                        }
                    }
                }

                // Read after leaving the lock. Once the field is non-null, the getter never
                // replaces it.
                return _controlerHISData;
            }
            set
            {
                // Assigns without taking the lock. Setting null makes the next get rebuild the
                // buffer from the current config.
                _controlerHISData = value;
            }
        }
       
        public DeviceInfo controlerInfo
        {
            get { return _controlerInfo; }
            set { _controlerInfo = value; }
        }


        private bool _Selected;
        public bool Selected
        {
            get { return _Selected; }
            set { _Selected = value; }
        }
        private ICommMedia _UDPCommMedia;
        public ICommMedia UDPCommMedia
        {
            get { return _UDPCommMedia; }
            set { _UDPCommMedia = value; }
        }

        /// <summary>
        /// 仪器通道総数
        /// </summary>
        private int _dataNum;
		
		/// <summary>
        ///智能模块通道总数
        /// </summary>
        private int _chlNum;

        private bool _startTimeRet;

        /// <summary>
        /// 实测通道数目
        /// </summary>
        private int _chlOut;

        /// <summary>
        /// 是否测量智能模块实时数据
        /// </summary>
        public bool _rtRead;  

        /// <summary>
        /// 上次读取的最高通道
        /// </summary>
        private int _lastChlNO;

        /// <summary>
        /// 上次存储历史数据的时间
        /// </summary>
        private string _lastTime;

        /// <summary>
        /// 断电检测LastTime
        /// </summary>
        private string _breakTime;

        /// <summary>
        /// 断电检测
        /// </summary>
        private bool _state;

        /// <summary>
        /// 断电秒
        /// </summary>
        private uint _timeNum;

        /// <summary>
        /// 读取次数
        /// </summary>
        private uint _readTimes;

        /// <summary>
        /// Public field starting at 0, with no property wrapper.
        /// </summary>
        public double initPercent = 0;

        /// <summary>
        /// 历史数据存储是否完成
        /// </summary>
        private bool _addRet;

        /// <summary>
        /// 仪器历史存储通道数
        /// </summary>
        private int _hisChlNum;

        /// <summary>
        /// 仪器配置状态
        /// </summary>
        private bool _configState;

        /// <summary>
        /// 是否配置是否成功
        /// </summary>
        private int _configNum;    
        /// <summary>
        /// 记录从仪器读取的历史数据的上次存储时间
        /// </summary>
        private string _newLastTime;
        public string NewLastTime
        {
            get { return _newLastTime; }
            set { _newLastTime = value; }
        }
        public int ConfigNum
        {
            get { return _configNum; }
            set { _configNum = value; }
        }

        public bool ConfigState
        {
            get { return _configState; }
            set { _configState = value; }
        }

        /// <summary>
        /// Backed by _hisChlNum, which is a separate field from _HisChlNum behind HisChlNum.
        /// Writing one property does not change the other.
        /// </summary>
        public int HisChlNum1
        {
            get { return _hisChlNum; }
            set { _hisChlNum = value; }
        }

        public bool AddRet
        {
            get { return _addRet; }
            set { _addRet = value; }
        }

        public uint ReadTimes
        {
            get { return _readTimes; }
            set { _readTimes = value; }
        }

        public uint TimeNum
        {
            get { return _timeNum; }
            set { _timeNum = value; }
        }

        public bool State
        {
            get { return _state; }
            set { _state = value; }
        }

        public string BreakTime
        {
            get { return _breakTime; }
            set { _breakTime = value; }
        }

        public string LastTime
        {
            get { return _lastTime; }
            set { _lastTime = value; }
        }

        public int LastChlNO
        {
            get { return _lastChlNO; }
            set { _lastChlNO = value; }
        }

        /// <summary>
        /// Wraps the public field _rtRead, so writing the field or the property changes the same
        /// value.
        /// </summary>
        public bool RtRead
        {
            get { return _rtRead; }
            set { _rtRead = value; }
        }

        public int ChlOut
        {
            get { return _chlOut; }
            set { _chlOut = value; }
        }

        public bool StartTimeRet
        {
            get { return _startTimeRet; }
            set { _startTimeRet = value; }
        }
        /// <summary>
        /// 查询历史数据的开始时间
        /// </summary>
        private string _startTime;
        /// <summary>
        /// 查询历史数据的结束时间
        /// </summary>
        private string _endTime;

        public string StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        public string EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        public int ChlNum
        {
            get { return _chlNum; }
            set { _chlNum = value; }
        }

        /// <summary>
        /// 仪器通道总数
        /// </summary>
        public int DataNum
        {
            get { return _dataNum; }
            set { _dataNum = value; }
        }

        /// <summary>
        /// 仪器历史存储通道数
        /// </summary>
        private int _HisChlNum;

        public int HisChlNum
        {
            get { return _HisChlNum; }
            set { _HisChlNum = value; }
        }

        private int _meDBInfoId;

        public int MeDBInfoId
        {
            get { return _meDBInfoId; }
            set { _meDBInfoId = value; }
        }

        public System.Data.OleDb.OleDbConnection M_MyCon
        {
            get { return _m_MyCon; }
            set { _m_MyCon = value; }
        }

        public System.Data.OleDb.OleDbCommand M_MyCom_MeterConfig
        {
            get { return _m_MyCom_MeterConfig; }
            set { _m_MyCom_MeterConfig = value; }
        }

        public System.Data.OleDb.OleDbCommand M_MyCom_ProjectConfig
        {
            get { return _m_MyCom_ProjectConfig; }
            set { _m_MyCom_ProjectConfig = value; }
        }

        /// <summary>
        /// Replacing this after the history buffer exists does not resize the buffer.
        /// </summary>
        public Model.DB.ProjectCfg.ModReadHis ModReadHis
        {
            get { return _modReadHis; }
            set { _modReadHis = value; }
        }

        private bool _addState;

        public bool AddState
        {
            get { return _addState; }
            set { _addState = value; }
        }

        /// <summary>
        /// 记录处理数据的上次时间
        /// </summary>
        private DateTime _dTime;
        /// <summary>
        /// 记录存储数据的上次时间
        /// </summary>
        private DateTime _dSaveTime;

        /// <summary>
        /// _dTime keeps default(DateTime) until assigned, unlike _dSaveTime, which the constructor
        /// sets.
        /// </summary>
        public DateTime DTime
        {
            get { return _dTime; }
            set { _dTime = value; }
        }

        public DateTime DSaveTime
        {
            get { return _dSaveTime; }
            set { _dSaveTime = value; }
        }

        /// <summary>
        /// Starts as a default instance, so generalInfo is non-null unless a caller assigns null.
        /// </summary>
        private GeneralInfo _generalInfo = new GeneralInfo();
        public GeneralInfo generalInfo
        {
            get { return _generalInfo; }
            set { _generalInfo = value; }
        }
        

    }
}
