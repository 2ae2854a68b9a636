using System;

namespace Model.DB.Structure 
{
    /// <summary>
    /// 扫描设备返回给服务器的设备信息
    /// </summary>
    public class SearchMeter
    {
        //设备信息
        /// <summary>
        /// 设备类型
        /// </summary>
        private string _meterType;

        /// <summary>
        /// 系列
        /// </summary>
        private string _series;

        /// <summary>
        /// 类型
        /// </summary>
        private string _type;

        /// <summary>
        /// Text form of the communication type; CommTypeId holds the numeric form, and nothing here
        /// keeps the two in sync.
        /// </summary>
        private string _commType;

        /// <summary>
        /// 设备的通讯类型的Id
        /// </summary>
        private short _commTypeId;

        /// <summary>
        /// 串口号
        /// </summary>
        private string _commPortNo;
        /// <summary>
        /// 波特率
        /// </summary>
        private int _baudRate;
        /// <summary>
        /// 奇偶位
        /// </summary>
        private short _parity;
        /// <summary>
        /// 奇偶位说明
        /// </summary>
        private string _parityName;
        /// <summary>
        /// ip地址
        /// </summary>
        private string _iPAddress;

        /// <summary>
        /// ip端口
        /// </summary>
        private ushort _commPort;

        /// <summary>
        /// 设备地址
        /// </summary>
        private short _recAddress;


        /// <summary>
        /// 设备类型
        /// </summary>
        public string MeterType
        {
            get { return _meterType; }
            set { _meterType = value; }
        }

        /// <summary>
        /// 系列
        /// </summary>
        public string Series
        {
            get { return _series; }
            set { _series = value; }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Text of the communication type, paired with CommTypeId.
        /// </summary>
        public string CommType
        {
            get { return _commType; }
            set { _commType = value; }
        }
        /// <summary>
        /// 设备的通讯类型的Id
        /// </summary>
        public short CommTypeId
        {
            get { return _commTypeId; }
            set { _commTypeId = value; }
        }

        /// <summary>
        /// 串口号
        /// </summary>
        public string CommPortNo
        {
            get { return _commPortNo; }
            set { _commPortNo = value; }
        }
        /// <summary>
        /// 波特率
        /// </summary>
        public int BaudRate
        {
            get { return _baudRate; }
            set { _baudRate = value; }
        }
        /// <summary>
        /// 奇偶位
        /// </summary>
        public short Parity
        {
            get { return _parity; }
            set { _parity = value; }
        }
        /// <summary>
        /// 奇偶位说明
        /// </summary>
        public string ParityName
        {
            get { return _parityName; }
            set { _parityName = value; }
        }
        /// <summary>
        /// Stored as text and not validated here.
        /// </summary>
        public string IPAddress
        {
            get { return _iPAddress; }
            set { _iPAddress = value; }
        }


        /// <summary>
        /// ip端口
        /// </summary>
        public ushort CommPort
        {
            get { return _commPort; }
            set { _commPort = value; }
        }

        /// <summary>
        /// 设备地址
        /// </summary>
        public short RecAddress
        {
            get { return _recAddress; }
            set {_recAddress = value;}
        }        
        
        /// <summary>
        /// 当前的设备是否被选中
        /// </summary>
         private bool Select
        {
             // Select is private, so outside code can neither read nor write it, and the selection
             // state is visible only inside this class.
             get { return _Select; }
             set { _Select = value; }
         }
         private bool _Select = false;
    }
}
