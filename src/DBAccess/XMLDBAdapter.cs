/*
 * Builds Meter objects from a MeterDB.xml file in the application's startup folder instead of from
 * a database. GetAllMeters walks the document with one forward-only XmlReader and hands each
 * MeterStation element to ReadStation. ReadStation hands each Controler element to
 * ReadControlerInfo, which reads the controller's fields and channel counts in a fixed element
 * order. It then fills a DeviceInfo and passes it, with the caller's list, to DBAdapterImpl to
 * create the controller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ADODB;
using Assistant;
using Device;
using General;
using XMLConfig = General.XMLConfig;
using Model.DB;
using Model.DB.MeterCfg;
using Model.DB.ProjectCfg;
using Model.Meter;
using Bll.MeterCfg;
using Bll.ProjectCfg;
using System.Windows.Forms;

namespace DBAccess
{
    [Serializable()]
    public class XMLDBAdapter : IDBAdapter
    {
        /// <summary>
        /// An XmlReader is not serializable, so this field is excluded; after deserialization it is
        /// null and GetAllMeters creates a new reader.
        /// </summary>
        [NonSerialized]
        private XmlReader _reader = null;
        /// <summary>
        /// Created in the constructor. ReadControlerInfo builds both the view model and the
        /// controller through it.
        /// </summary>
        private DBAdapterImpl _dbAdapterImpl = null;

        public XMLDBAdapter()
        {
            _dbAdapterImpl = new DBAdapterImpl();
        }
        #region IMeterDB
        bool IDBAdapter.GetAllMeters(string proPath, string ConStr, ref List<Meter> meterList, DataTable dt)
        {
            //建立读取流读取XML配置文件
            try
            {
                if (_reader == null)
                {
                    string path = Application.StartupPath;
                    // For a path of three characters or fewer, such as C:\, only the first two
                    // characters are kept. Appending the file name then gives C:\MeterDB.xml
                    // instead of a doubled backslash.
                    if (!(path.ToString().Length > 3))
                    {
                        path = path.Substring(0, 2);
                    }
                    _reader = XmlReader.Create(path + "\\MeterDB.xml");
                }
            }
            catch (Exception e)
            {
                // A missing or unreadable file is shown to the user and then rethrown, so the
                // caller still sees the failure.
                MessageBox.Show(e.Message);
                throw e;
            }

            // One pass over the whole document. Only MeterStation elements produce meters; any
            // other element name is written to the console.
            while (_reader.Read())
            {
                switch (_reader.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (_reader.Name)
                        {
                            case "MeterDB":
                                Syslog.Instance.InsertCrLf(2);
                                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.INFO, "MeterDB.xml解析开始");
                                break;
                            case "MeterStation":
                                ReadStation(_reader, meterList);
                                break;
                            default:
                                Console.WriteLine(_reader.Name);
                                break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        switch (_reader.Name)
                        {
                            case "MeterDB":
                                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.INFO, "MeterDB.xml解析完毕\r\n\r\n");
                                break;
                        }
                        break;
                }
            }
            _reader.Close();
            return true;
        }

        public bool SaveRTData(OleDbCommand MyCom, Meter meter, string meterDBPath, string meterDBName)
        {
            return true;
        }
        public bool SaveRTData(ADODB.Recordset rs, OleDbCommand MyCom, Meter meter, string saveTblName)
        {
            return true;
        }
        public bool GetReadHisInfo(string proPath, List<Meter> meterList, DataTable dt)
        {
            return true;
        }
        public bool SaveHisData(OleDbCommand MyCom, Meter meter, string meterDBPath, string meterDBName)
        {

            return true;
        }
        public bool SaveHisData(ADODB.Recordset rs, OleDbCommand MyCom, Meter meter, string saveTblName)
        {
            return true;
        }


        public bool CreatDB(string StartUp, string proPath, List<Meter> meterList)
        {
            return true;
        }
        public DataTable GetmodBaudRateType() { return null; }
        public DataTable GetmodCommPortNoType() { return null; }
        public DataTable GetmodCommRednyType() { return null; }
        public DataTable GetmodDataBitsType() { return null; }
        public DataTable GetmodParityType() { return null; }
        public DataTable GetmodStopBitType() { return null; }
        public DataTable GetmodRecInfo() { return null; }
        public DateTime GetStartTime(OleDbCommand MyCom, string meterDBName)
        {
            // new DateTime() equals DateTime.MinValue, the same value MeterStrategy returns for a
            // table without a time.
            return new DateTime();
        }
        public DateTime GetEndTime(OleDbCommand MyCom, string meterDBName)
        {
            return new DateTime();
        }
        #endregion
        #region XML

        /// <summary>
        /// Reads one itemName element with text content and leaves the reader after its end tag. If
        /// the element at the current position has another name or a read fails, itemValue becomes
        /// null and the error is logged without escaping, so callers must cope with null.
        /// </summary>
        private void ReadItem(XmlReader reader, string itemName, out string itemValue)
        {
            try
            {
                reader.ReadStartElement(itemName);
                itemValue = reader.ReadString();
                reader.ReadEndElement();
            }
            catch (Exception e)
            {
                itemValue = null;
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, e.Message);
            }
        }

        /// <summary>
        /// Integer form of ReadItem. A missing element, or text Convert.ToInt32 cannot parse, is
        /// logged and gives 0, so an absent channel count reads as zero.
        /// </summary>
        private int ReadIntItem(XmlReader reader, string itemName)
        {
            int itemValue;
            try
            {
                reader.ReadStartElement(itemName);
                itemValue = Convert.ToInt32(reader.ReadString());
                reader.ReadEndElement();
            }
            catch (Exception e)
            {
                itemValue = 0;
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, e.Message);
            }
            return itemValue;
        }

        private void ReadStation(XmlReader reader, List<Meter> meterList)
        {
            // Consumes nodes up to the matching MeterStation end tag, so GetAllMeters resumes
            // after the station. Controler end tags fall through the switch untouched.
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (reader.Name)
                        {
                            case "Controler":
                                ReadControlerInfo(_reader, meterList);
                                break;
                            default:
                                Console.WriteLine(_reader.Name);
                                break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        switch (reader.Name)
                        {
                            case "MeterStation":
                                return;
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// 读取一个控制器信息
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="meterList"></param>
        private void ReadControlerInfo(XmlReader reader, List<Meter> meterList)
        {
            // Steps past the Controler start tag so the first ReadItem meets ManuName. The eight
            // fields must appear in exactly this order, because each ReadItem only matches the
            // element at the current position.
            reader.Read();
            string ManuName; //厂家
            string DeviceClass; //型号
            string CommMedia; //通讯媒介
            string DTUID; //仪表编号
            string ADDR; //仪表地址
            string IP; //仪表IP地址
            string Port; //modbus端口
            string State; //工作状态
            ReadItem(reader, "ManuName", out ManuName);
            ReadItem(reader, "DeviceClass", out DeviceClass);
            ReadItem(reader, "CommMedia", out CommMedia);
            ReadItem(reader, "DTUID", out DTUID);
            ReadItem(reader, "ADDR", out ADDR);
            ReadItem(reader, "IP", out IP);
            ReadItem(reader, "Port", out Port);
            ReadItem(reader, "State", out State);

            // A null ADDR or State from a failed ReadItem converts to 0. Non-numeric text throws
            // FormatException, which nothing in this class catches.
            ViewModMeterInfo viewModMeterInfo = _dbAdapterImpl.AddNewCommDeviceInfo(ManuName,
                                                                             DeviceClass,
                                                                             ADDR,
                                                                             Convert.ToInt32(ADDR),
                                                                             DTUID,
                                                                             Convert.ToInt32(State));
            DeviceInfo info = new DeviceInfo();
            info.viewModMeterInfo = viewModMeterInfo;
            info.viewModMeterInfo.RecAddress = Convert.ToInt16(ADDR);
            info.viewModMeterInfo.IPAddress = IP;
            info.viewModMeterInfo.ModbusPort = Convert.ToInt32(Port);
            // Serial settings are not taken from the XML: every controller gets 9600 baud, COM2, 8
            // data bits and 1 stop bit.
            info.viewModMeterInfo.BaudRateName = "9600";
            info.viewModMeterInfo.CommPortNoName = "COM2";
            info.viewModMeterInfo.DataBitsName = "8";
            info.viewModMeterInfo.StopBitName = "1";
            // ChannelCount must follow State directly. If it does not, the XmlException from
            // ReadStartElement propagates out of GetAllMeters and no controller is created. Its 18
            // children are read in the fixed order below.
            reader.ReadStartElement("ChannelCount");
            info.AICount = ReadIntItem(reader, "AI");
            info.DICount = ReadIntItem(reader, "DI");
            info.FICount = ReadIntItem(reader, "FI");
            info.AOCount = ReadIntItem(reader, "AO");
            info.DOCount = ReadIntItem(reader, "DO");
            info.PWMCount = ReadIntItem(reader, "PWM");
            info.VACount = ReadIntItem(reader, "VA");
            info.VDCount = ReadIntItem(reader, "VD");
            info.FlowCount = ReadIntItem(reader, "Flow");
            info.ACCCount = ReadIntItem(reader, "ACC");
            info.TIMCount = ReadIntItem(reader, "TIM");
            info.PIDCount = ReadIntItem(reader, "PID");
            info.ONOFFCount = ReadIntItem(reader, "ONOFF");
            info.PROGCount = ReadIntItem(reader, "PROG");
            info.CONBCount = ReadIntItem(reader, "CONB");
            info.CONICount = ReadIntItem(reader, "CONI");
            info.CONFCount = ReadIntItem(reader, "CONF");
            info.RecCount = ReadIntItem(reader, "REC");

            CommConfig commConfig = new CommConfig();
            commConfig.CommType = (int)Convert.ToInt16(XMLConfig.Instance.debugPara.commMedia);
            commConfig.Adrr = (int)Convert.ToInt16(ADDR);
            commConfig.SerialPortName = XMLConfig.Instance.serialPara.comName;
            commConfig.Parity = XMLConfig.Instance.serialPara.parity;
            commConfig.BaudRate = XMLConfig.Instance.serialPara.baudrate;
            commConfig.StopBit = "1";
            commConfig.IPAddr = IP;
            commConfig.IPPort = Convert.ToInt32(Port);
            // Consumes the ChannelCount end tag. The Controler end tag that follows is left to
            // ReadStation's loop, which passes over it.
            reader.ReadEndElement();
            info.Dump();

            // The caller's list and the assembled DeviceInfo go to DBAdapterImpl; the returned
            // controller is not used further here.
            Meter controler = _dbAdapterImpl.AddNewControler(meterList, info);
        }
        #endregion
    }
}
