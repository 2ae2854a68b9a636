/*
 * Base class for one request and response frame on a device link: it carries the bytes to send,
 * the bytes received and the owning CommDevice, and runs a parse sequence whose steps are virtual.
 * Parse stores the raw reply, rejects replies shorter than the configured minimum, strips the
 * leading marker, runs Check and then ParsePrivateData, and turns any exception into a logged
 * false. Which marker handling applies depends on XMLConfig.IsExperimentEnvironment: the
 * experiment path requires and drops two leading 0xAD bytes, the field path copies the data
 * unchanged. The same file holds GeneralXmlConfig, a small reader that takes one code value from
 * TableSeek.xml in the startup directory.
 */
using System;
using Comm.Media;
using Assistant;

namespace General
{
    public class Frame
    {
        protected byte[] _dataSend;
        protected uint _lenSend;
        protected byte[] _dataReceive;
        protected uint _lenReceive;
        protected CommDevice _commDevice;
        protected ICommMedia _media;
        protected bool _needResponse;

        protected uint _magicNums = 0;
        /// <summary>
        /// Fixed default read time until a caller sets ReadTime.
        /// </summary>
        protected DateTime _ReadTime = Convert.ToDateTime("2007-8-1 00:00:00");
        /// <summary>
        /// The base class never reads this value; it defaults to little-endian.
        /// </summary>
        protected FRAME_DATA_ENDIAN _endian = FRAME_DATA_ENDIAN.LIT_ENDIAN;

        public Frame(CommDevice commDevice)
        {
            _commDevice = commDevice;
            _dataReceive = null;
            _lenReceive = 0;
            // Every frame expects a reply unless a derived class changes _needResponse, since
            // needResponse has no setter.
            _needResponse = true;
        }

        public ICommMedia media
        {
            get { return _media; }
            set { _media = value; }
        }

        public byte[] dataSend
        {
            get { return _dataSend; }
            set { _dataSend = value; }
        }

        public uint lenSend
        {
            get { return _lenSend; }
            set { _lenSend = value; }
        }

        public byte[] dataReceive
        {
            get { return _dataReceive; }
            set { _dataReceive = value; }
        }

        public uint lenReceive
        {
            get { return _lenReceive; }
            set { _lenReceive = value; }
        }

        public CommDevice commDevice
        {
            get { return _commDevice; }
            set { _commDevice = value; }
        }

        public uint magicNums
        {
            get { return _magicNums; }
        }

        public DateTime ReadTime
        {
            get { return _ReadTime; }
            set { _ReadTime = value; }
        }

        public bool Packet(byte[] dataIn, out byte[] dataOut)
        {
            // The base PacketPrivateData returns false with a null dataOut, so packing only
            // succeeds in classes that override it.
            return PacketPrivateData(dataIn, out dataOut);
        }

        public virtual bool Parse(byte[] data, uint len)
        {
            // The raw reply is stored first so it is kept even when a later step fails;
            // RemoveMagicFromFrame replaces it with the stripped copy on success.
            dataReceive = data;
            lenReceive = (uint)data.Length;

            try
            {
                Syslog.Instance.CommLog(Syslog.LOG_LEVEL.INFO, "整理帧数据，去除magic");
                // The first call reaches XMLConfig.Instance, which loads the configuration if that
                // has not happened yet; with the default minReceiveBytes of 6, a 5-byte reply is
                // rejected before any marker handling.
                if (data.Length < XMLConfig.Instance.commPara.minReceiveBytes)
                {
                    Syslog.Instance.CommLog(Syslog.LOG_LEVEL.ERROR, "Frame.Parse(), 返回数据长度小于配置的最少接收数据，不解析");
                    return false;
                }
                byte[] newData;
                if (RemoveMagicFromFrame(data, out newData) == false)
                {
                    Syslog.Instance.CommLog(Syslog.LOG_LEVEL.ERROR, "Frame.Parse(), RemoveMagicFromFrame()返回false");
                    return false;
                }
                Syslog.Instance.CommLog(Syslog.LOG_LEVEL.INFO, "开始解析帧数据");
                // Check runs after the marker is removed, so it and the CRC helpers see the
                // stripped dataReceive and lenReceive.
                if (!Check())
                {
                    return false;
                }
                // len is the caller's value, passed on unchanged, while newData is the stripped
                // copy.
                return ParsePrivateData(newData, len);
            }
            catch (Exception e)
            {
                // Any exception thrown by the steps inside the try is logged at FATAL and turned
                // into false.
                Syslog.Instance.CommLog(Syslog.LOG_LEVEL.FATAL, e.Message);
                return false;
            }
        }

        protected bool RemoveMagicFromFrame(byte[] data, out byte[] dataOut)
        {
            //工程环境
            if (XMLConfig.Instance.IsExperimentEnvironment())
            {
                // In the experiment environment a reply without the two-byte marker fails the
                // whole parse.
                if (!RemoveADADMagic(data, out dataOut))
                {
                    return false;
                }
            }
            
            // 现场使用
            else 
            {   // 去除magic
                if (!RemoveMagic(data, out dataOut))
                {
                    return false;
                }
            }
            

            // Reached only when a branch produced dataOut, so lenReceive always matches the
            // stripped array.
            lenReceive = (uint)(dataOut.Length);
            dataReceive = dataOut;
            return true;
        }

        // magic是帧的0xADAD，工程环境中用此方式处理接收数据
        private bool RemoveADADMagic(byte[] data, out byte[] dataOut) 
        {
            // Number of leading marker bytes to drop.
            const int N = 2;
            // Data shorter than two bytes would throw here; Parse's minimum-length check runs
            // first and its catch returns false.
            if (data[0] != 0xAD || data[1] != 0xAD)
            {
                dataOut = null;
                return false;
            }
            else
            {
                int totalLen = data.Length;
                int i;
                // Example: a 10-byte reply AD AD followed by 8 payload bytes becomes an 8-byte
                // array holding only the payload.
                dataOut = new byte[totalLen - N];
                for (i = 0; i < (totalLen - N); i++)
                {
                    dataOut[i] = data[i + N];
                }
                return true;
            }
        }

        protected virtual bool RemoveMagic(byte[] data, out byte[] dataOut) //移除数据魔数，由于不同协议对魔数的定义不同，故定义为虚函数
        {
            //magic为0，新版本已经定义为没有magic和header
            int offset = 0;
            int i = 0;
            int totalLen = data.Length;
            // With offset and i both 0, this fails only for an empty array.
            if (i >= totalLen)
            {
                Syslog.Instance.CommLog(Syslog.LOG_LEVEL.ERROR, "返回的数据不包含帧开始标志，无法解析");
                dataOut = null;
                return false;
            }
            // Offset 0 makes this a full copy: a 6-byte reply yields a new 6-byte array with the
            // same content.
            dataOut = new byte[totalLen - offset];
            for (i = 0; i < (totalLen - offset); i++)
            {
                dataOut[i] = data[i + offset];
            }
            return true;
        }

        protected virtual bool PacketPrivateData(byte[] dataIn, out byte[] dataOut) //打包私有数据
        {
            dataOut = null;
            return false;
        }

        protected virtual bool ParsePrivateData(byte[] data, uint len) //私有数据解析
        {
            // The base implementation accepts any payload.
            return true;
        }

        protected virtual bool Check()   //检测接收数据合法性
        {
            return true;
        }

        // ParsePrivateData的CRC检验
        // 内容的每一字节与 0xFF 异或后得到反码，再将它们取模256相加，得到的16进制值即为CRC码。得到的CRC码须与返回的CRC 码相同
        // 这是工程环境中用的
        protected bool CheckCRC()
        {
            // Uses _dataReceive and _lenReceive as they stand; when called from Check inside Parse
            // these hold the stripped reply.
            if (!CRC.CheckCRC(_dataReceive, (int)_lenReceive))
            {
                Syslog.Instance.CommLog(Syslog.LOG_LEVEL.ERROR, "返回帧数据不对，CRC检验不通过");
                return false;
            }
            return true;
        }

        // ParsePrivateData的CRC检验
        // 这是现场使用的
        protected bool CheckRBusCRC()
        {
            // Differs from CheckCRC only in the checker class used; the result and the log message
            // are the same.
            if (!RBusCRC.CheckCRC(_dataReceive, (int)_lenReceive))
            {
                Syslog.Instance.CommLog(Syslog.LOG_LEVEL.ERROR, "返回帧数据不对，CRC检验不通过");
                return false;
            }
            return true;
        }

        protected bool CheckCRCReverse()
        {
            // Uses CRC.CheckCRCReverse on the same stored reply.
            if (!CRC.CheckCRCReverse(_dataReceive, (int)_lenReceive))
            {
                Syslog.Instance.CommLog(Syslog.LOG_LEVEL.ERROR, "返回帧数据不对，CRC检验不通过");
                return false;
            }
            return true;
        }

        public bool needResponse
        {
            get { return _needResponse; }
        }
        //*********** 枚举类型 **************
        protected enum FRAME_DATA_ENDIAN
        {
            LIT_ENDIAN = 0,
            BIG_ENDIAN
        }
    }

    //综采面XML配置文件
    public class GeneralXmlConfig
    {

        /// <summary>
        /// A struct held in a field, so ReadItem can write its code member through out; the
        /// generalCode getter hands out a copy.
        /// </summary>
        private GeneralCode _generalCode;

        public GeneralCode generalCode
        {
            get { return _generalCode; }
        }

        // XML文件 reader
        [NonSerialized]
        private System.Xml.XmlReader _reader = null;
        /// <summary>
        /// Private, and reads the file at once, so building the object both creates and loads it.
        /// </summary>
        private GeneralXmlConfig()
        {
            InitXmlPara();
        }
        private bool InitXmlPara()
        {
            string HIS_DB_PATH = System.Windows.Forms.Application.StartupPath;	//系统默认启动目录
            // A drive root such as 'C:\' (3 characters) is cut to 'C:', so appending
            // '\TableSeek.xml' gives 'C:\TableSeek.xml' without a doubled separator.
            if (HIS_DB_PATH.ToString().Length <= 3)	//_HIS_DB_PATH返回"驱动器名:\\"或驱动器名"\\"
                HIS_DB_PATH = HIS_DB_PATH.Substring(0, 2);

            return ReadXmlPara(HIS_DB_PATH + @"\TableSeek.xml");
        }

        //1 读XML配置文件
        public bool ReadXmlPara(string strPath)
        {
            try
            {
                if (string.IsNullOrEmpty(strPath))
                    return false;
                else
                    _reader = System.Xml.XmlReader.Create(strPath);
            }
            catch (Exception e)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.FATAL, e.Message);
                // Failure to open the file is logged and rethrown, so the constructor throws too.
                throw e;
            }
            try
            {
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
                                case "UnitCode":
                                    // Moves off the start tag; the section's children are then
                                    // visited by this same loop, and any element not named in this
                                    // switch is printed to the console.
                                    _reader.Read();
                                    break;
                                case "GeneralCode":
                                    _reader.Read();
                                    // Expects an X0H child as the next element; its text becomes
                                    // generalCode.code.
                                    ReadItem(_reader, "X0H", out this._generalCode.code);
                                    break;
                                case "C3000Code":
                                    _reader.Read();
                                    break;
                                case "R5000Code":
                                    _reader.Read();
                                    break;
                                case "SignType":
                                    _reader.Read();
                                    break;
                                case "RecordInterval":
                                    _reader.Read();
                                    break;
                                case "MeterInfo":
                                    _reader.Read();
                                    break;
                                case "MeterType":
                                    _reader.Read();
                                    break;
                                case "MeterVer":
                                    _reader.Read();
                                    break;
                                case "AIConfig":
                                    _reader.Read();
                                    break;
                                case "FlowOffset":
                                    _reader.Read();
                                    break;
                                default:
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
                // Errors while reading, such as a missing or misordered item, are shown in a
                // message box and stop the loop; values read so far stay set.
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }
            _reader.Close();
            // Returns true even after a reading error; only an empty path gives false.
            return true;
        }

        //记录Log
        private void LogConfig(string value)
        {
        }

        //读XmlConfig.xml文件
        private void ReadItem(
            System.Xml.XmlReader reader,
            string itemName,
            out int itemValue)
        {
            string str;
            ReadItem(reader, itemName, out str);
            // Convert.ToInt32 throws on empty or non-numeric text, which the caller's catch turns
            // into a message box.
            itemValue = System.Convert.ToInt32(str);

        }

        private void ReadItem(
            System.Xml.XmlReader reader,
            string itemName,
            out string itemValue)
        {
            // Reads &lt;itemName&gt;text&lt;/itemName&gt; and leaves the reader on the next
            // sibling. Every call therefore depends on element order.
            reader.ReadStartElement(itemName);
            itemValue = reader.ReadString();
            LogConfig(reader.Name + " = " + itemValue);
            reader.ReadEndElement();

        }

        private void ReadItem(
            System.Xml.XmlReader reader,
            string itemName,
            out byte itemValue)
        {
            string str;
            ReadItem(reader, itemName, out str);
            // Values above 255 or below 0 make Convert.ToByte throw an OverflowException.
            itemValue = System.Convert.ToByte(str);

        }


        //*********** 结构体 *****************
        public struct GeneralCode
        {
            public string code;
        }
    }
}
