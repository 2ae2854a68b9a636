/*
 * Holds the settings used to talk to one device, either over a serial port or over a network
 * address and port, together with a communication type and a device address. Every member is a
 * plain get/set pair over its own field, so nothing here checks or converts the values.
 */
#region 命名空间
#endregion
namespace Model.Meter {
    /// <summary>
    /// 此类保存的是正常通讯应该有的参数
    /// </summary>
    public class CommConfig {
        #region 字段
        private int _CommType;//省的端口号转换，
        private int _Adrr;//主机要访问的地址
        private string _SerialPortName;//保存的应该是com1字符串
        private int _BaudRate;
        /// <summary>
        /// Parity is kept as an integer code but StopBit as text, so callers must convert each to
        /// whatever form their port API takes.
        /// </summary>
        private int _Parity;
        private string _StopBit;
        private string _IPAddr;
        private int _IPPort;
        #endregion
        #region 属性
        public int CommType {
            get{ return _CommType; }
            set{ _CommType = value; }
        }
        public int Adrr {
            get { return _Adrr; }
            set { _Adrr = value; }
        }

        public string SerialPortName {
            get{ return _SerialPortName; }
            set{ _SerialPortName = value; }
        }

        public int BaudRate {
            get{ return _BaudRate; }
            set{ _BaudRate = value; }
        }

        public int Parity {
            get{ return _Parity; }
            set{ _Parity = value; }
        }

        public string StopBit {
            get{ return _StopBit; }
            set{ _StopBit = value; }
        }

        public string IPAddr {
            get{ return _IPAddr; }
            set{ _IPAddr = value; }
        }

        public int IPPort {
            get{ return _IPPort; }
            set{ _IPPort = value; }
        }
        #endregion
    }
}
