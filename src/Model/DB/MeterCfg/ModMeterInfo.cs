/*
 * Describes one metering device and how to reach it. It holds the name, the communication type,
 * serial settings kept as Int16 or int selector ids, a network address and ports, delays, sampling
 * and resend settings, creation and modification stamps as text, a state and channel counts. The
 * parameterless constructor assigns every field explicitly. The full constructor sets every field
 * except CommTypeId, ChNumber and OnOffChNumber, which keep their initializer values of 1, 8 and
 * 1. Properties store values without checks.
 */
using System;

namespace Model.DB.MeterCfg
{
    public class ModMeterInfo
    {

        public int OnOffChNumber
        {
            get { return _OnOffChNumber; }
            set { _OnOffChNumber = value; }
        }
        #region Model
        private int _id;
        private string _commType;
        private string _meterName;
        private int _recInfoId = 69;
        private Int16 _commRednyId = 0;
        private Int16 _recAddress = 6;
        private int _commPortNoId = 1;
        private Int16 _baudRateId = 2;
        private Int16 _parityId = 0;
        private Int16 _dataBitsId = 5;
        private int _stopBitId = 1;
        private string _iPAddress = "192.168.1.1";
        /// <summary>
        /// Kept as a string while ModbusPort is an int, so it is not checked as a number here.
        /// </summary>
        private string _rBusPort = "32760";
        /// <summary>
        /// 502 is the standard Modbus TCP port.
        /// </summary>
        private int _modbusPort = 502;
        private Int16 _delayTime;
        private Int16 _realDataDelay = 1;
        private int _defSample = 1;
        private Int16 _reSendTime = 0;
        /// <summary>
        /// Both stamps are plain strings, so any later comparison depends on the text format
        /// stored.
        /// </summary>
        private string _createTime;
        private string _modifyTime;
        private Int16 _meterState = 1;

        private int _CommTypeId = 1;
        private int _ChNumber = 8;
        private int _OnOffChNumber = 1;//记录每个设备开关量通道数量

        /// <summary>
        /// Gives a new instance Id 0, an empty type and name, and RecInfoId 0. It also sets
        /// DelayTime, RealDataDelay and DefSample to 2, MeterState to 1, and both stamps from local
        /// time.
        /// </summary>
        public ModMeterInfo()
        {
            _id = 0;
            _commType = string.Empty;
            _meterName = string.Empty;
            _recInfoId = 0;
            _commRednyId = 0;
            _recAddress = 6;
            _commPortNoId = 1;
            _baudRateId = 2;
            _parityId = 0;
            _dataBitsId = 5;
            _stopBitId = 1;
            _iPAddress = "192.168.1.1";
            _rBusPort = "32760";
            _modbusPort = 502;
            _delayTime = 2;
            _realDataDelay = 2;
            _defSample = 2;
            _reSendTime = 0;
            // HH gives 24-hour time, so 3 pm reads as 15. The two calls read the clock separately
            // and can land on different seconds.
            _createTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _modifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _meterState = 1;
            _CommTypeId = 1;
            _ChNumber = 8;
            _OnOffChNumber = 1;
        }
        /// <summary>
        /// id, recInfoId and stopBitId arrive as Int16 and widen into int fields, and the stamps
        /// must already be formatted text. CommTypeId, ChNumber and OnOffChNumber are not
        /// parameters.
        /// </summary>
        public ModMeterInfo(Int16 id, string commType, string meterName,
            Int16 recInfoId, Int16 commRednyId, Int16 recAddress,
            int commPortNoId, Int16 baudRateId, Int16 parityId,
            Int16 dataBitsId, Int16 stopBitId, string iPAddress,
            string rBusPort, int modbusPort, Int16 delayTime,
            Int16 realDataDelay, int defSample, Int16 reSendTime,
            string createTime, string modifyTime, Int16 meterState)
        {
            this._id = id;
            this._commType = commType;
            this._meterName = meterName;
            this._recInfoId = recInfoId;
            this._commRednyId = commRednyId;
            this._recAddress = recAddress;
            this._commPortNoId = commPortNoId;
            this._baudRateId = baudRateId;
            this._parityId = parityId;
            this._dataBitsId = dataBitsId;
            this._stopBitId = stopBitId;
            this._iPAddress = iPAddress;
            this._rBusPort = rBusPort;
            this._modbusPort = modbusPort;
            this._delayTime = delayTime;
            this._realDataDelay = realDataDelay;
            this._defSample = defSample;
            this._reSendTime = reSendTime;
            this._createTime = createTime;
            this._modifyTime = modifyTime;
            this._meterState = meterState;
        }
        /// <summary>
        /// 切换协议需要用到的通道数
        /// </summary>
        public int ChNumber
        {
            // Defaults to 8, while OnOffChNumber defaults to 1; neither is tied to or checked
            // against the other.
            get { return _ChNumber; }
            set { _ChNumber = value; }
        }
        /// <summary>
        /// 切换协议需要用到的通讯方式
        /// </summary>
        public int CommTypeId
        {
            get { return _CommTypeId; }
            set { _CommTypeId = value; }
        }
        public int Id
        {
            set { this._id = value; }
            get { return this._id; }
        }
        /// <summary>
        /// Keeps the lower-case name commType, distinct from the int CommTypeId; the string and the
        /// id are stored separately and nothing keeps them consistent.
        /// </summary>
        public string commType
        {
            set { this._commType = value; }
            get { return this._commType; }
        }
        public string MeterName
        {
            set { this._meterName = value; }
            get { return this._meterName; }
        }
        public int RecInfoId
        {
            set { this._recInfoId = value; }
            get { return this._recInfoId; }
        }
        public Int16 CommRednyId
        {
            set { this._commRednyId = value; }
            get { return this._commRednyId; }
        }
        public Int16 RecAddress
        {
            set { this._recAddress = value; }
            get { return this._recAddress; }
        }
        public int CommPortNoId
        {
            set { this._commPortNoId = value; }
            get { return this._commPortNoId; }
        }
        public Int16 BaudRateId
        {
            set { this._baudRateId = value; }
            get { return this._baudRateId; }
        }
        public Int16 ParityId
        {
            set { this._parityId = value; }
            get { return this._parityId; }
        }
        public Int16 DataBitsId
        {
            set { this._dataBitsId = value; }
            get { return this._dataBitsId; }
        }
        public int StopBitId
        {
            set { this._stopBitId = value; }
            get { return this._stopBitId; }
        }
        public string IPAddress
        {
            set { this._iPAddress = value; }
            get { return this._iPAddress; }
        }
        public string RBusPort
        {
            set { this._rBusPort = value; }
            get { return this._rBusPort; }
        }
        public int ModbusPort
        {
            set { this._modbusPort = value; }
            get { return this._modbusPort; }
        }
        public Int16 DelayTime
        {
            set { this._delayTime = value; }
            get { return this._delayTime; }
        }
        public Int16 RealDataDelay
        {
            set { this._realDataDelay = value; }
            get { return this._realDataDelay; }
        }
        public int DefSample
        {
            set { this._defSample = value; }
            get { return this._defSample; }
        }
        public Int16 ReSendTime
        {
            set { this._reSendTime = value; }
            get { return this._reSendTime; }
        }
        public string CreateTime
        {
            set { this._createTime = value; }
            get { return this._createTime; }
        }
        public string ModifyTime
        {
            set { this._modifyTime = value; }
            get { return this._modifyTime; }
        }
        /// <summary>
        /// Starts at 1 under both the initializer and the parameterless constructor.
        /// </summary>
        public Int16 MeterState
        {
            set { this._meterState = value; }
            get { return this._meterState; }
        }
        #endregion Model
    }
}
