/*
 * Holds the parameters for a device search. These are a communication type, serial settings (port
 * name, baud rate, parity), a TCP address range with a port, and a device address range.
 * Properties read and write their fields directly; the only behaviour is CheckSmallBig, which
 * hands the two address fields to Assistant.Util.
 */
namespace Model.DB
{
    public class MeterSchPara
    {
        /// <summary>
        /// Starts as null, unlike the string fields declared at the end, which start as
        /// string.Empty.
        /// </summary>
        private string _parityBitName;
        /// <summary>
        /// 通讯类型
        /// </summary>
        public int CommType
        {
            get { return _CommType; }
            set { _CommType = value; }
        }
        //串口
        /// <summary>
        /// 串口号
        /// </summary>
        public string ComNO
        {
            get { return _ComNO; }
            set { _ComNO = value; }
        }
        /// <summary>
        /// 波特率
        /// </summary>
        public int BaudRate
        {
            get { return _BaudRate; }
            set { _BaudRate = value; }
        }
        /// <summary>
        /// 校验位
        /// </summary>
        public int ParityBit
        {
            get { return _ParityBit; }
            set { _ParityBit = value; }
        }
        /// <summary>
        /// 校验位
        /// </summary>
        public string ParityBitName
        {
            get { return _parityBitName; }
            set { _parityBitName = value; }
        }
        //TCP
        /// <summary>
        /// 起始IP地址
        /// </summary>
        public string StartIP
        {
            get { return _StartIP; }
            set { _StartIP = value; }
        }
        /// <summary>
        /// 结束IP地址
        /// </summary>
        public string EndIP
        {
            get { return _EndIP; }
            set { _EndIP = value; }
        }
        /// <summary>
        /// 端口号
        /// </summary>
        public int PortNO
        {
            get { return _PortNO; }
            set { _PortNO = value; }
        }
        //地址范围
        /// <summary>
        /// 地址开始
        /// </summary>
        public int AddStart
        {
            get { return _AddStart; }
            set { _AddStart = value; }
        }
        /// <summary>
        /// 结束地址
        /// </summary>
        public int AddEnd
        {
            get { return _AddEnd; }
            set { _AddEnd = value; }
        }

        /// <summary>
        /// 保证起始地址比结束地址小
        /// </summary>
        public void CheckSmallBig()
        {
            // Passes both fields by ref so the helper can rewrite them in place. Call it after
            // setting AddStart and AddEnd and before using the range.
            Assistant.Util.CheckSmallBig(ref _AddStart, ref _AddEnd);
        }
        private int _CommType = 0;
        private string _ComNO = string.Empty;
        /// <summary>
        /// Defaults when a caller sets nothing: baud rate 9600, parity 0 and port 502.
        /// </summary>
        private int _BaudRate = 9600;
        private int _ParityBit = 0;
        private string _StartIP = string.Empty;
        private string _EndIP = string.Empty;
        private int _PortNO = 502;
        /// <summary>
        /// Start and end both default to 6, so an unchanged object covers a single address.
        /// </summary>
        private int _AddStart = 6;
        private int _AddEnd = 6;

    }
}
