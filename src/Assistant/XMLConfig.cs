/*
 * Loads syslog level switches from an XML file into one shared SyslogPara, creating a default file
 * when the named one cannot be opened. The constructor sets all six switches to 1; ReadAllPara
 * overwrites them with the values under the Syslog element, and IsSyslogEnable separately reads
 * the EnableLogFile flag from the same file. Both walk the document with a forward-only XmlReader
 * obtained from GetXMLReader, so child elements must appear in exactly the order the code reads
 * them.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace Assistant
{
    internal class XMLConfig
    {
        public class RT_SEND
        {
            public int sendInterval = 1; //刷新数据间隔
        }

        /// <summary>
        /// Each byte holds one level switch; the default file's comment maps the numbers to levels
        /// ZERO = 0 through INFO = 4.
        /// </summary>
        public struct SyslogPara
        {
            public byte allLog;
            public byte appLog;
            public byte driverLog;
            public byte commLog;
            public byte commThreadLog;
            public byte dumpLog;
        }

        private SyslogPara _syslogPara;

        /// <summary>
        /// Holds a reader only while ReadAllPara runs; that method creates and closes it.
        /// </summary>
        private XmlReader _reader = null;
        
        private static XMLConfig _instance = null;

        public static XMLConfig Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XMLConfig();
                }
                return _instance;
            }
            
        }
        public SyslogPara syslogPara
        {
            get { return _syslogPara; }
        }

        /// <summary>
        /// These all-1 defaults stay until ReadAllPara reads the file, and differ from the default
        /// file, which sets AllLog to 4 and DumpLog to 2.
        /// </summary>
        private XMLConfig()
        {
            this._syslogPara.allLog = 1;
            this._syslogPara.appLog = 1;
            this._syslogPara.driverLog = 1;
            this._syslogPara.commLog = 1;
            this._syslogPara.commThreadLog = 1;
            this._syslogPara.dumpLog = 1;
        }

        /// <summary>
        /// Writes the layout both readers expect: a SyslogConfig root whose first child is
        /// EnableLogFile (0, off), then a Syslog element holding a comment and the six switches in
        /// the order ReadAllPara reads them; an existing file at the path is replaced.
        /// </summary>
        private void CreateXMLConfigFile(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            XmlWriter writer = XmlWriter.Create(fileName, settings);
            writer.WriteStartDocument();
            writer.WriteStartElement("SyslogConfig");
            writer.WriteElementString("EnableLogFile", "0");
            writer.WriteStartElement("Syslog");
            writer.WriteComment("\r\n    log打印分层开关    \r\n    ZERO = 0,\r\n    ERROR = 1,\r\n    WARNING = 2,\r\n    DEBUG = 3,\r\n    INFO = 4");
            writer.WriteElementString("AllLog", "4");
            writer.WriteElementString("AppLog", "1");
            writer.WriteElementString("DriverLog", "1");
            writer.WriteElementString("CommLog", "1");
            writer.WriteElementString("CommThreadLog", "1");
            writer.WriteElementString("DumpLog", "2");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// If opening fails for any reason, the error is shown, the default file is written over
        /// that path and opening is tried once more; a second failure propagates to the caller.
        /// </summary>
        private XmlReader GetXMLReader(string fileName)
        {
            XmlReader reader = null;
            try
            {
                reader = XmlReader.Create(fileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                CreateXMLConfigFile(fileName);
                reader = XmlReader.Create(fileName);
            }
            return reader;
        }

        public bool IsSyslogEnable(string xmlFile)
        {
            bool enable = false;
            XmlReader reader = GetXMLReader(xmlFile);
            try
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (reader.Name)
                            {
                                case "SyslogConfig":
                                    // Read steps off the root start tag; ReadStartElement then
                                    // skips whitespace and throws unless EnableLogFile comes next.
                                    // Any text other than exactly "0", such as "1" or "yes", turns
                                    // logging on, and a file without a SyslogConfig element gives
                                    // false.
                                    reader.Read();
                                    reader.ReadStartElement("EnableLogFile");
                                    if (reader.ReadString() != "0")
                                    {
                                        enable = true;
                                    }else
                                    {
                                        enable = false;
                                    }
                                    reader.ReadEndElement();
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                throw;
            }

            reader.Close();

            return enable;
        }

        public bool ReadAllPara(string fileName)
        {
            _reader = GetXMLReader(fileName);
            try
            {
                while (_reader.Read())
                {
                    switch (_reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (_reader.Name)
                            {
                                case "SyslogConfig":
                                    LogConfig(fileName + "解析开始");
                                    break;
                                case "Syslog":
                                    // The six switches are read in fixed order, so each must be
                                    // the next element; a missing or misplaced item, a non-number
                                    // or a value above 255 throws, and switches read before the
                                    // failure keep their new values while the rest keep their old
                                    // ones.
                                    _reader.Read();
                                    ReadItem(_reader, "AllLog", out _syslogPara.allLog);
                                    ReadItem(_reader, "AppLog", out _syslogPara.appLog);
                                    ReadItem(_reader, "DriverLog", out _syslogPara.driverLog);
                                    ReadItem(_reader, "CommLog", out _syslogPara.commLog);
                                    ReadItem(_reader, "CommThreadLog", out _syslogPara.commThreadLog);
                                    ReadItem(_reader, "DumpLog", out _syslogPara.dumpLog);
                                    break;
                                default:
                                    // Other element names, e.g. EnableLogFile, are only printed to
                                    // the console.
                                    Console.WriteLine(_reader.Name);
                                    break;
                            }
                            break;
                        case XmlNodeType.EndElement:
                                switch (_reader.Name)
                                {
                                    case "SyslogConfig":
                                        LogConfig(fileName + "解析完毕\r\n\r\n");
                                        break;
                                    default:
                                        break;
                                }
                                break;
                        case XmlNodeType.Comment:
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is dropped after the message box, so the method returns true even when
                // parsing stopped early.
                MessageBox.Show(ex.Message);
            }
            _reader.Close();
            return true;
        }

        /// <summary>
        /// After ReadString the reader sits on the item's end tag, whose Name is the item name, so
        /// the text passed to LogConfig reads e.g. "AppLog = 1".
        /// </summary>
        private void ReadItem(XmlReader reader, string itemName, out String itemValue)
        {
            reader.ReadStartElement(itemName);
            itemValue = reader.ReadString();
            LogConfig(reader.Name + " = " + itemValue);
            reader.ReadEndElement();
        }
        private void ReadItem(XmlReader reader, string itemName, out int itemValue)
        {
            String temp="";
            ReadItem(reader, itemName, out temp);
            itemValue = Convert.ToInt32(temp);
        }
        /// <summary>
        /// Convert.ToByte accepts 0 to 255; "300" raises OverflowException and "abc"
        /// FormatException, and the out field keeps its earlier value because the assignment never
        /// happens.
        /// </summary>
        private void ReadItem(XmlReader reader, string itemName, out byte itemValue)
        {
            String temp = "";
            ReadItem(reader, itemName, out temp);
            itemValue = Convert.ToByte(temp);
        }

        private void LogConfig(String value)
        {
        }
    }
}
