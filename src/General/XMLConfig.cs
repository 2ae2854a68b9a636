/*
 * Process-wide configuration holder: construction fills every parameter group with built-in
 * defaults, then InitAllPara loads five lookup tables from the configuration database and overlays
 * values from an XML file in the startup directory. The XML pass walks the document once, and each
 * recognised section element reads its child items in a fixed order into the matching struct
 * field, so later sections keep their defaults if an earlier one fails. Parameter groups are
 * exposed as value structs through read-only properties, so callers get copies and cannot change
 * the shared configuration through them. Instance returns one lazily created object, while
 * newInstance builds and reloads a fresh one on every access.
 */
using System;
using System.Data;
using Assistant;
using Bll.ProjectCfg;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Security.Policy;
using System.Security;
using Model.DB;


namespace General
{
    /// <summary>
    /// 配置文件读取方法
    /// </summary>
    [Serializable]
    public class XMLConfig
    {
        /// <summary>
        /// Each table is filled once by InitAllPara during construction, through the same database
        /// connection string.
        /// </summary>
        public DataTable dtTimeInfo = null;
        public DataTable dtUnitInfo = null;
        public DataTable dtC3000UnitInfo = null;
        public DataTable dtR5000UnitInfo = null;
        public DataTable dtR3000TagCode = null;

        private CommPara _commPara;
        private ControlerPara _controlerPara;
        private HeatMeterPara _heatMeterPara;
        private FrameParsePara _frameParsePara;
        private DebugPara _debugPara;
        private SerialPara _serialPara;
        private EthPara _ethPara;
        private OEMINFO _oem;

        /// <summary>
        /// _instance backs Instance and is kept for the process; _newInstance only holds the most
        /// recent object built by newInstance.
        /// </summary>
        private static XMLConfig _instance;
        private static XMLConfig _newInstance;

        public int sendInterval = 1; //发送间隔

        //通讯参数
        public struct CommPara
        {
            public int timeOut;
            public int maxSendTimes;
            public int sendInterval;
            public int readCycle;
            public int threadTick;
            /// <summary>
            /// Read by Frame.Parse: replies with fewer bytes are rejected before decoding.
            /// </summary>
            public int minReceiveBytes; //最少接收字符
        }
        //protocol类型
        public enum Comm_Media_Type
        {
            /// <summary>
            /// Numbers are explicit because UpdateAllPara casts the CommMedia integer straight to
            /// this enum; 2 in the file selects Ethernet.
            /// </summary>
            FILE = 0,//读取文件
            SERIAL = 1,//串口
            Ethernet = 2,//网络
            Pipe = 3,  //管道

            GPRS_DRAMELOR = 10,
            GPRS_FOUR_FAITH = 101
        }



        //测控器参数
        public struct ControlerPara
        {
            public int RTCommEnable;//实时数据传输允许
            public int HISCommEnable;//历史数据传输允许
            public int WriteCmdCommEnable;//写命令传输允许
            public int saveTime;//实时帧，历史帧保存至数据库后再由标上已读，避免数据丢失
            //累积量报表的帧通信周期
            public int cumulateReportCommCycle;


            public int U6ReadAIFrame;//AI量
            public int U6ReadDIFrame;//DI量
            public int U6ReadCONFFrame;//CFG量
            public int U6ReadFLOATFrame;//浮点量
            public int U6ReadAlarmFrame;//报警记录
            public int U6ReadCumulativeReportFrame;//累积量报表数据
            public int U6ReadOPEventFrame;//操作事项
            public int U6ReadFaultEventFrame;//故障记录
        }

        //帧解析参数
        public struct FrameParsePara
        {
            /// <summary>
            /// Bytes rather than ints, so the FrameParsePara items are read through the byte
            /// overload of ReadItem.
            /// </summary>
            public byte checkHeader;
            public byte checkFlag;
            public byte checkDataLen;
            public byte checkSum;
            public byte checkPrivateData;
        }

        //热量表参数 
        public struct HeatMeterPara
        {
            public int FrameAddrType;								//帧地址模式
        }

        //交互方式
        public enum CommMode
        {
            Serial = 1,
            Parallel = 2
        }

        //轮询机
        public enum RunMode
        {
            Master = 1,
            SecondMaster = 2
        }

        //调式标志
        public struct DebugPara
        {
            /// <summary>
            /// Filled from the Debug section; DBClass comes from the DBStrategy item and decides
            /// IsExperimentEnvironment.
            /// </summary>
            public DB_Source_Type xmlDB;
            public Comm_Media_Type commMedia;
            public CommMode commMode;
            public string DBClass;
            public RunMode runMode;//轮询机1或者轮询机2
        }

        //数据库类型
        public enum DB_Source_Type
        {
            /// <summary>
            /// xmlDB comes from the XMLDB item: 0 maps to SQLSERVER and 1 to XML through the cast
            /// in UpdateAllPara.
            /// </summary>
            SQLSERVER = 0,
            XML = 1
        }

        //串口参数
        public struct SerialPara
        {
            public string comName;
            public int baudrate;
            public int parity;
            public int startAddr;
            public int endAddr;
            public int waitAllDataReceivedTime;
        }

        //以太网参数
        public struct EthPara
        {
            /// <summary>
            /// IP, StartIP and EndIP are kept as the strings read from the file; nothing here
            /// checks their format.
            /// </summary>
            public string IP;
            public string StartIP;
            public string EndIP;
            public int EthPort;
            public int FrameMode;
            public int HeartBeatTimeOut;
        }

        //OEM参数
        public struct OEMINFO
        {
            /// <summary>
            /// Filled from the AppConfig section, whose items are OEM, SoftName and CompanyName in
            /// that order.
            /// </summary>
            public int OEM;
            public string softName;
            public string CompaneName;
        }

        // XML文件 reader
        [NonSerialized]
        private System.Xml.XmlReader _reader = null;

        //默认规约参数
        private XMLConfig()
        {
            // Defaults for every group are set before InitAllPara, so any item the XML pass does
            // not reach keeps these values.
            _commPara.timeOut = 3;
            _commPara.maxSendTimes = 3;
            _commPara.sendInterval = 5;
            _commPara.readCycle = 30;
            _commPara.threadTick = 200;
            _commPara.minReceiveBytes = 6;

            _controlerPara.saveTime = 60000;
            _controlerPara.RTCommEnable = 1;
            _controlerPara.HISCommEnable = 1;
            _controlerPara.WriteCmdCommEnable = 1;
            _controlerPara.cumulateReportCommCycle = 10; //每间隔10个周期进行累积报表通信

            _controlerPara.U6ReadAIFrame = 1;
            _controlerPara.U6ReadDIFrame = 1;
            _controlerPara.U6ReadCONFFrame = 1;
            _controlerPara.U6ReadFLOATFrame = 1;
            _controlerPara.U6ReadAlarmFrame = 1;	//读报警记录
            _controlerPara.U6ReadCumulativeReportFrame = 1;
            _controlerPara.U6ReadFaultEventFrame = 1;
            _controlerPara.U6ReadOPEventFrame = 1;

            _heatMeterPara.FrameAddrType = 1;

            _frameParsePara.checkHeader = 1;
            _frameParsePara.checkFlag = 1;
            _frameParsePara.checkDataLen = 1;
            _frameParsePara.checkSum = 1;
            _frameParsePara.checkPrivateData = 1;

            // DBClass is not set here, so it stays null unless the Debug section is read, and
            // IsExperimentEnvironment then returns false.
            _debugPara.xmlDB = DB_Source_Type.SQLSERVER;
            _debugPara.commMedia = Comm_Media_Type.GPRS_FOUR_FAITH;
            _debugPara.commMode = CommMode.Serial;
            _debugPara.runMode = RunMode.Master;

            _serialPara.comName = "COM1";
            _serialPara.baudrate = 2400;
            _serialPara.parity = 2;
            _serialPara.startAddr = 6;
            _serialPara.endAddr = 6;
            _serialPara.waitAllDataReceivedTime = 500;

            _ethPara.EthPort = 32760;
            _ethPara.IP = "127.0.0.1";
            _ethPara.StartIP = "127.0.0.1";
            _ethPara.EndIP = "127.0.0.1";
            _ethPara.FrameMode = 1;
            _ethPara.HeartBeatTimeOut = 3;

            _oem.OEM = 0;
            _oem.softName = "ObdaVik 7.1";
            _oem.CompaneName = "示例仪器公司";

            // Runs last, so values read from the database and XML file overwrite the defaults
            // above; a failure to open the XML file throws out of the constructor.
            InitAllPara();
        }


        public static XMLConfig Instance
        {
            get
            {
                // Created on first access and reused afterwards; creation reads the database and
                // XML file, so the first access also performs all loading and can throw.
                if (_instance == null)
                {
                    _instance = new XMLConfig();
                }
                return _instance;
            }
        }


        public static XMLConfig newInstance
        {
            get
            {
                // Every read of this property builds and loads a new object, so two reads return
                // different instances.
                _newInstance = new XMLConfig();
                return _newInstance;
            }
        }

        //通讯参数
        public CommPara commPara
        {
            get
            {
                // Returns a copy of the struct, so callers cannot change the stored values through
                // it.
                return _commPara;
            }
        }

        //控制器参数
        public ControlerPara controlerPara
        {
            get
            {
                return _controlerPara;
            }
        }

        //热量表参数
        public HeatMeterPara heatMeterPara
        {
            get
            {
                return _heatMeterPara;
            }
        }

        //帧解析参数
        public FrameParsePara frameParsePara
        {
            get
            {
                return _frameParsePara;
            }
        }

        //通信调试
        public DebugPara debugPara
        {
            get
            {
                return _debugPara;
            }
        }

        //串口
        public SerialPara serialPara
        {
            get
            {
                return _serialPara;
            }
        }

        //以太网
        public EthPara ethPara
        {
            get
            {
                return _ethPara;
            }
        }

        //OEM参数
        public OEMINFO OEM
        {
            get
            {
                return _oem;
            }
        }


        private bool InitAllPara()
        {
            //	读取时间、位置配置信息，到公共类
            string HIS_DB_PATH = System.Windows.Forms.Application.StartupPath;	//系统默认启动目录
            // A drive-root startup path such as 'D:\' is shortened to 'D:', so the file names
            // appended below, which start with a backslash, do not produce a doubled separator.
            if (HIS_DB_PATH.ToString().Length <= 3)	//_HIS_DB_PATH返回"驱动器名:\\"或驱动器名"\\"
                HIS_DB_PATH = HIS_DB_PATH.Substring(0, 2);

            //读取HIS_Config.mdb所有属性
            dtTimeInfo = BllParaForm.Instance().GetTimeInfo(HIS_DB.GetSqlConn(HIS_DB_PATH + HIS_DB.DB_TP_PATH + HIS_DB.HIS_CONFIG_PATH));
            dtUnitInfo = BllParaForm.Instance().GetUnitCode(HIS_DB.GetSqlConn(HIS_DB_PATH + HIS_DB.DB_TP_PATH + HIS_DB.HIS_CONFIG_PATH));
            dtC3000UnitInfo = BllParaForm.Instance().GetC3000UnitCode(HIS_DB.GetSqlConn(HIS_DB_PATH + HIS_DB.DB_TP_PATH + HIS_DB.HIS_CONFIG_PATH));
            dtR5000UnitInfo = BllParaForm.Instance().GetR5000UnitCode(HIS_DB.GetSqlConn(HIS_DB_PATH + HIS_DB.DB_TP_PATH + HIS_DB.HIS_CONFIG_PATH));
            dtR3000TagCode = BllParaForm.Instance().GetR3000TagCode(HIS_DB.GetSqlConn(HIS_DB_PATH + HIS_DB.DB_TP_PATH + HIS_DB.HIS_CONFIG_PATH));

            // HIS_DB.ReadType picks the XML file: 1 gives RTConfig.xml, 0 gives HisConfig.xml and
            // any other value Config.xml; for example, path 'D:\App' with ReadType 1 loads
            // 'D:\App\RTConfig.xml'.
            if (HIS_DB.ReadType == 1)
                return UpdateAllPara(HIS_DB_PATH + "\\RTConfig.xml");
            else if (HIS_DB.ReadType == 0)
                return UpdateAllPara(HIS_DB_PATH + "\\HisConfig.xml");
            else
                return UpdateAllPara(HIS_DB_PATH + "\\Config.xml");

        }

        //解析XML Config文件
        public bool UpdateAllPara(string strPath)
        {
            try
            {
                // An empty or null path returns false and leaves all values as they were.
                if (string.IsNullOrEmpty(strPath))
                    return false;
                else
                    _reader = System.Xml.XmlReader.Create(strPath);
            }
            catch (Exception e)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.FATAL, e.Message);
                // A file that cannot be opened is logged at FATAL and rethrown to the caller.
                throw e;
            }
            try
            {
                // Single forward pass; section elements can appear in any order, but the items
                // inside a section must follow the order of the ReadItem calls.
                while (_reader.Read())
                {
                    switch (_reader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            switch (_reader.Name)
                            {
                                case "Config":
                                    LogConfig("Config.xml解析开始");
                                    break;
                                case "CommPara":
                                    // Moves off the section's start tag; ReadStartElement in
                                    // ReadItem then skips whitespace to reach the first item.
                                    _reader.Read();
                                    // Example: a CommPara with Timeout followed directly by
                                    // SendInterval sets timeOut, then throws on the name mismatch
                                    // at MaxSendTimes, which ends the whole pass and leaves every
                                    // later item at its default.
                                    ReadItem(_reader, "Timeout", out _commPara.timeOut);
                                    ReadItem(_reader, "MaxSendTimes", out _commPara.maxSendTimes);
                                    ReadItem(_reader, "SendInterval", out _commPara.sendInterval);
                                    ReadItem(_reader, "ReadCycle", out _commPara.readCycle);
                                    ReadItem(_reader, "ThreadTick", out _commPara.threadTick);
                                    ReadItem(_reader, "MinReceiveBytes", out _commPara.minReceiveBytes);
                                    break;
                                case "ControlerPara":
                                    _reader.Read();
                                    // ControlerPara expects thirteen items; SaveTime and
                                    // CumulateReportCommCycle come between the three enable flags
                                    // and the eight U6 frame flags.
                                    ReadItem(_reader, "RTCommEnable", out _controlerPara.RTCommEnable);
                                    ReadItem(_reader, "HISCommEnable", out _controlerPara.HISCommEnable);
                                    ReadItem(_reader, "WriteCmdCommEnable", out _controlerPara.WriteCmdCommEnable);
                                    ReadItem(_reader, "SaveTime", out _controlerPara.saveTime);
                                    ReadItem(_reader, "CumulateReportCommCycle", out _controlerPara.cumulateReportCommCycle);

                                    ReadItem(_reader, "U6ReadAIFrame", out _controlerPara.U6ReadAIFrame);
                                    ReadItem(_reader, "U6ReadDIFrame", out _controlerPara.U6ReadDIFrame);
                                    ReadItem(_reader, "U6ReadCONFFrame", out _controlerPara.U6ReadCONFFrame);
                                    ReadItem(_reader, "U6ReadFLOATFrame", out _controlerPara.U6ReadFLOATFrame);
                                    ReadItem(_reader, "U6ReadAlarmFrame", out _controlerPara.U6ReadAlarmFrame);
                                    ReadItem(_reader, "U6ReadCumulativeReportFrame", out _controlerPara.U6ReadCumulativeReportFrame);
                                    ReadItem(_reader, "U6ReadOPEventFrame", out _controlerPara.U6ReadOPEventFrame);
                                    ReadItem(_reader, "U6ReadFaultEventFrame", out _controlerPara.U6ReadFaultEventFrame);

                                    break;
                                case "HeatMeterPara":
                                    _reader.Read();
                                    // The HeatMeterPara section holds a single item.
                                    ReadItem(_reader, "FrameAddrType", out _heatMeterPara.FrameAddrType);
                                    break;
                                case "FrameParsePara":
                                    _reader.Read();
                                    ReadItem(_reader, "CheckHeader", out _frameParsePara.checkHeader);
                                    ReadItem(_reader, "CheckFlag", out _frameParsePara.checkFlag);
                                    ReadItem(_reader, "CheckDataLen", out _frameParsePara.checkDataLen);
                                    ReadItem(_reader, "CheckSum", out _frameParsePara.checkSum);
                                    ReadItem(_reader, "CheckPrivateData", out _frameParsePara.checkPrivateData);
                                    break;
                                case "Debug":
                                    _reader.Read();
                                    // Debug reads XMLDB, DBStrategy, CommMedia, CommMode and
                                    // RunMode in that order, using this one temporary int for the
                                    // four enum values.
                                    int typeTmp;
                                    // Enum values are plain casts of the integers read; a number
                                    // with no matching member is stored as is without error.
                                    ReadItem(_reader, "XMLDB", out typeTmp);
                                    _debugPara.xmlDB = (DB_Source_Type)typeTmp;
                                    // DBStrategy is read as text, not a number, and sits between
                                    // XMLDB and CommMedia in the expected order.
                                    ReadItem(_reader, "DBStrategy", out   _debugPara.DBClass);
                                    ReadItem(_reader, "CommMedia", out typeTmp);
                                    _debugPara.commMedia = (Comm_Media_Type)typeTmp;
                                    ReadItem(_reader, "CommMode", out typeTmp);
                                    _debugPara.commMode = (CommMode)typeTmp;
                                    ReadItem(_reader, "RunMode", out typeTmp);
                                    _debugPara.runMode = (RunMode)typeTmp;
                                    break;
                                case "SerialPara":
                                    _reader.Read();
                                    // ComName is text; the other serial items are integers.
                                    ReadItem(_reader, "ComName", out _serialPara.comName);
                                    ReadItem(_reader, "Baudrate", out _serialPara.baudrate);
                                    ReadItem(_reader, "Parity", out _serialPara.parity);
                                    ReadItem(_reader, "StartAddr", out _serialPara.startAddr);
                                    ReadItem(_reader, "EndAddr", out _serialPara.endAddr);
                                    ReadItem(_reader, "WaitAllDataReceivedTime", out _serialPara.waitAllDataReceivedTime);
                                    break;
                                case "EthPara":
                                    _reader.Read();
                                    ReadItem(_reader, "IP", out _ethPara.IP);
                                    ReadItem(_reader, "StartIP", out _ethPara.StartIP);
                                    ReadItem(_reader, "EndIP", out _ethPara.EndIP);
                                    ReadItem(_reader, "EthPort", out _ethPara.EthPort);
                                    ReadItem(_reader, "FrameMode", out _ethPara.FrameMode);
                                    ReadItem(_reader, "HeartBeatTimeOut", out _ethPara.HeartBeatTimeOut);
                                    break;
                                // AppConfig fills the OEM struct; the CompanyName item lands in
                                // CompaneName.
                                case "AppConfig":
                                    _reader.Read();
                                    ReadItem(_reader, "OEM", out _oem.OEM);
                                    ReadItem(_reader, "SoftName", out _oem.softName);
                                    ReadItem(_reader, "CompanyName", out _oem.CompaneName);
                                    break;
                                default:
                                    // Any element name not listed above is printed to the console
                                    // and otherwise ignored.
                                    System.Console.WriteLine(_reader.Name);
                                    break;
                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            switch (_reader.Name)
                            {
                                case "Config":
                                    LogConfig("Config.xml解析完毕" + "\r\n\r\n");
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ee)
            {
                // A parse or conversion error shows its message in a box and ends the loop;
                // sections already read keep their new values.
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }
            _reader.Close();
            // Reports true after a completed or an interrupted pass, so the result does not show
            // whether every item was read.
            return true;
        }

        //读XmlConfig.xml文件
        private void ReadItem(
            System.Xml.XmlReader reader,
            string itemName,
            out string itemValue)
        {
            // Requires the current element to be itemName, reads its text and consumes the end
            // tag, leaving the reader at the next item; a different name throws XmlException.
            reader.ReadStartElement(itemName);
            itemValue = reader.ReadString();
            LogConfig(reader.Name + " = " + itemValue);
            reader.ReadEndElement();

        }
        private void ReadItem(
            System.Xml.XmlReader reader,
            string itemName,
            out int itemValue)
        {
            string str;
            ReadItem(reader, itemName, out str);
            // Empty or non-numeric text throws FormatException, which UpdateAllPara catches and
            // reports.
            itemValue = System.Convert.ToInt32(str);

        }

        private void ReadItem(
            System.Xml.XmlReader reader,
            string itemName,
            out byte itemValue)
        {
            string str;
            ReadItem(reader, itemName, out str);
            // Text outside 0 to 255 throws OverflowException; this overload reads the
            // FrameParsePara flags.
            itemValue = System.Convert.ToByte(str);

        }

        //Log记录
        private void LogConfig(string value)
        {
        }

        //判断工程环境还是现场
        public bool IsExperimentEnvironment()
        {
            // DBClass is compared exactly, so a value differing in case or spacing, or a null
            // value, counts as the field environment.
            if (debugPara.DBClass == "DramelorTestStrategy")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }//------------ END Class  -------------		
}		//-------- Namespace END --------
