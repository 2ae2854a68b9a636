/*
 * Holds the settings and progress of one history read task. These include the register address and
 * count, the read cycle and custom record interval, a record id, and start and end times as
 * strings. They also include flags choosing which kinds of records to read, the channel count and
 * current channel, and a progress percentage. The constructor sets starting values for most
 * fields. The Percent getter is the only member with a side effect: it writes a log line on each
 * read.
 */
using System;
using Assistant;

namespace Model.DB.ProjectCfg
{
    public class ModReadHis
    {
        private int _id;
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _FloatStyle;
        public string FloatStyle
        {
            get { return _FloatStyle; }
            set { _FloatStyle = value; }
        }
        private int _ReadAddr;
        public int ReadAddr
        {
            get { return _ReadAddr; }
            set { _ReadAddr = value; }
        }
        private int _RegisterNum;
        public int RegisterNum
        {
            get { return _RegisterNum; }
            set { _RegisterNum = value; }
        }
        private int _ReadCycle;
        public int ReadCycle
        {
            get { return _ReadCycle; }
            set { _ReadCycle = value; }
        }
        private int _CustomRecInv;
        public int CustomRecInv
        {
            get { return _CustomRecInv; }
            set { _CustomRecInv = value; }
        }
        private int _RecID;
        public int RecID
        {
            get { return _RecID; }
            set { _RecID = value; }
        }
        private string _StartTime;
        public string StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }
        private bool _ReadCul;
        public bool ReadCul
        {
            get { return _ReadCul; }
            set { _ReadCul = value; }
        }

        private string _EndTime;
        public string EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        private int _ReadRealDataState;
        public int ReadRealDataState
        {
            get { return _ReadRealDataState; }
            set { _ReadRealDataState = value; }
        }
        private int _ReadState;
        public int ReadState
        {
            get { return _ReadState; }
            set { _ReadState = value; }
        }
        private int _ChNumber;
        public int ChNumber
        {
            get { return _ChNumber; }
            set { _ChNumber = value; }
        }

        /// <summary>
        /// CurrentChl is not tied to ChNumber by any check, so it may exceed the channel count.
        /// </summary>
        private int _CurrentChl;
        public int CurrentChl
        {
            get { return _CurrentChl; }
            set { _CurrentChl = value; }
        }
        private double _Percent;
        public double Percent
        {
            get
            {
                // Every get writes a WARN entry with the current value and RecID through
                // Syslog.Instance, so a UI bound to this property or a polling loop adds one log
                // line per read. Setting the value logs nothing.
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.WARN, _Percent.ToString() + "   " + RecID.ToString());
                return _Percent;
            }
            set { _Percent = value; }
        }
        private bool _ReadLog;
        public bool  ReadLog
        {
            get { return _ReadLog; }
            set { _ReadLog = value; }
        }

        private bool _ReadYear;
        public bool ReadYear
        {
            get { return _ReadYear; }
            set { _ReadYear = value; }
        }

        private bool _ReadMonth;
        public bool ReadMonth
        {
            get { return _ReadMonth; }
            set { _ReadMonth = value; }
        }

        private bool _ReadDay;
        public bool ReadDay
        {
            get { return _ReadDay; }
            set { _ReadDay = value; }
        }

        private bool _ReadHour;
        public bool ReadHour
        {
            get { return _ReadHour; }
            set { _ReadHour = value; }
        }
        private bool _ReadAlarm;
        public bool ReadAlarm
        {
            get { return _ReadAlarm; }
            set { _ReadAlarm = value; }
        }
        private bool _ReadPowerOff;
        public bool ReadPowerOff
        {
            get { return _ReadPowerOff; }
            set { _ReadPowerOff = value; }
        }
        private bool _ReadOnOff;
        public bool ReadOnOff
        {
            get { return _ReadOnOff; }
            set { _ReadOnOff = value; }
        }

        private bool _ReadSin;
        public bool ReadSin
        {
            get { return _ReadSin; }
            set { _ReadSin = value; }
        }

        /// <summary>
        /// Read01Num and Read01Addr form a second count-and-address pair beside RegisterNum and
        /// ReadAddr, and both start at 0.
        /// </summary>
        private int _Read01Num;
        public int Read01Num
        {
            get { return _Read01Num; }
            set { _Read01Num = value; }
        }
        private int _Read01Addr;
        public int Read01Addr
        {
            get { return _Read01Addr; }
            set { _Read01Addr = value; }
        }

        public ModReadHis()
        {
            _ReadAddr = 1;
            _RegisterNum = 1;
            // ReadCycle and CustomRecInv start at -1, unlike the address, the register count and
            // the channel count, which start at 1.
            _ReadCycle = -1;
            _CustomRecInv = -1;
            // The variable named now holds DateTime.MinValue, not the current time. Formatted with
            // the current culture it typically reads "0001-01-01 00:00:00", and start and end get
            // the same text.
            DateTime now = DateTime.MinValue;
            _StartTime = now.ToString("yyyy-MM-dd HH:mm:ss");
            now = DateTime.MinValue;
            _EndTime = now.ToString("yyyy-MM-dd HH:mm:ss");
            _ChNumber = 1;
            // These flags are set to false explicitly, which is also their default. ReadCul,
            // ReadOnOff and ReadSin are not listed here but are false as well. Read01Num,
            // Read01Addr, ReadState and CurrentChl stay 0, and FloatStyle stays null.
            _ReadLog = false;
            _ReadYear = false;
            _ReadMonth = false;
            _ReadDay = false;
            _ReadHour = false;
            _ReadAlarm = false;
            _ReadPowerOff = false;
            
        }
    }
}
