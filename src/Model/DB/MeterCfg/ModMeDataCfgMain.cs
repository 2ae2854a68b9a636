/*
 * Holds the top-level settings of a meter data configuration: sampling and refresh intervals, data
 * and code formats, print port and display mode. It also holds the counts of AI, AO, DI, DO,
 * control and math channels, timestamps and a collection state. Most numeric settings are Int16
 * codes whose meanings appear in the property comments, while IntervalTime, IntervalTimeTypeId and
 * RefCycle are int. After construction, properties read and write fields directly with no
 * validation or change tracking, so ModifyTime changes only when a caller sets it.
 */
using System;

namespace Model.DB.MeterCfg
{
    public class ModMeDataCfgMain
    {
        #region Model
        private Int16 _id;
        private string _desc;
        private int _intervalTime;
        private int _intervalTimeTypeId;
        private Int16 _dataFormId;
        private Int16 _hisDataLenId;
        private Int16 _printComPortId;
        private Int16 _codeFormId;
        private Int16 _numAI;
        private Int16 _numAO;
        private Int16 _numDI;
        private Int16 _numDO;
        private Int16 _numContr;
        private Int16 _numMath;
        private Int16 _collectCycle;
        private int _refCycle;
        private Int16 _screenPro;
        private Int16 _codeForm;
        private DateTime _createTime;
        private DateTime _modifyTime;
        private Int16 _meterState;
        /// <summary>
        /// Starts every number at 0 and Desc at an empty string, and stamps CreateTime and
        /// ModifyTime with local DateTime.Now. The two clock reads happen one after the other, so
        /// the stamps can differ by a few ticks. Id is not assigned here, so it also holds 0.
        /// </summary>
        public ModMeDataCfgMain()
        {
            _desc = string.Empty;
            _intervalTime = 0;
            _intervalTimeTypeId = 0;
            _dataFormId = 0;
            _hisDataLenId = 0;
            _printComPortId = 0;
            _codeFormId = 0;
            _numAI = 0;
            _numAO = 0;
            _numDI = 0;
            _numDO = 0;
            _numContr = 0;
            _numMath = 0;
            _collectCycle = 0;
            _refCycle = 0;
            _screenPro = 0;
            _codeForm = 0;
            _createTime = DateTime.Now;
            _modifyTime = DateTime.Now;
            _meterState = 0;
        }
        /// <summary>
        /// Takes all twenty-one values by position. Many adjacent parameters share the Int16 type,
        /// so a swapped pair of arguments still compiles and is stored as given.
        /// </summary>
        public ModMeDataCfgMain(Int16 id, string desc,
            int intervalTime, int intervalTimeTypeId,
            Int16 dataFormId, Int16 hisDataLenId, Int16 printComPortId,
            Int16 codeFormId, Int16 numAI, Int16 numAO, Int16 numDI,
            Int16 numDO, Int16 numContr, Int16 numMath,
            Int16 collectCycle, int refCycle, Int16 screenPro,
            Int16 codeForm, DateTime createTime,
            DateTime modifyTime, Int16 meterState)
        {
            this._id = id;
            this._desc = desc;
            this._intervalTime = intervalTime;
            this._intervalTimeTypeId = intervalTimeTypeId;
            this._dataFormId = dataFormId;
            this._hisDataLenId = hisDataLenId;
            this._printComPortId = printComPortId;
            this._codeFormId = codeFormId;
            this._numAI = numAI;
            this._numAO = numAO;
            this._numDI = numDI;
            this._numDO = numDO;
            this._numContr = numContr;
            this._numMath = numMath;
            this._collectCycle = collectCycle;
            this._refCycle = refCycle;
            this._screenPro = screenPro;
            this._codeForm = codeForm;
            this._createTime = createTime;
            this._modifyTime = modifyTime;
            this._meterState = meterState;
        }
        public Int16 Id
        {
            set { this._id = value; }
            get { return this._id; }
        }
        public string Desc
        {
            set { this._desc = value; }
            get { return this._desc; }
        }
        public int IntervalTime
        {
            set { this._intervalTime = value; }
            get { return this._intervalTime; }
        }
        public int IntervalTimeTypeId
        {
            set { this._intervalTimeTypeId = value; }
            get { return this._intervalTimeTypeId; }
        }
        /// <summary>
        /// 数据格式
        /// 10:统计AI值，20:保存每次AI值
        /// </summary>
        public Int16 DataFormId
        {
            // A fresh instance from the parameterless constructor holds 0, which matches neither
            // listed code, so it carries no listed format until a caller sets one.
            set { this._dataFormId = value; }
            get { return this._dataFormId; }
        }
        /// <summary>
        /// 数据长度
        /// 10:8,20:12,30:表示30
        /// </summary>
        public Int16 HisDataLenId
        {
            // The stored value is a code, not a length: 10 stands for 8 and 20 for 12 per the list
            // above, and only 30 equals its own length. A fresh instance holds 0.
            set { this._hisDataLenId = value; }
            get { return this._hisDataLenId; }
        }
        public Int16 PrintComPortId
        {
            set { this._printComPortId = value; }
            get { return this._printComPortId; }
        }
        /// <summary>
        /// 编码形式
        /// 0：工程单位值，1：十六进制，2：十进制，3：八进制，4：ABCD以上服务
        /// </summary>
        public Int16 CodeFormId
        {
            set { this._codeFormId = value; }
            get { return this._codeFormId; }
        }
        public Int16 NumAI
        {
            set { this._numAI = value; }
            get { return this._numAI; }
        }
        public Int16 NumAO
        {
            set { this._numAO = value; }
            get { return this._numAO; }
        }
        public Int16 NumDI
        {
            set { this._numDI = value; }
            get { return this._numDI; }
        }
        public Int16 NumDO
        {
            set { this._numDO = value; }
            get { return this._numDO; }
        }
        public Int16 NumContr
        {
            set { this._numContr = value; }
            get { return this._numContr; }
        }
        public Int16 NumMath
        {
            set { this._numMath = value; }
            get { return this._numMath; }
        }
        /// <summary>
        /// 采集周期
        /// </summary>
        public Int16 CollectCycle
        {
            set { this._collectCycle = value; }
            get { return this._collectCycle; }
        }
        /// <summary>
        /// 全局刷新周期
        /// </summary>
        public int RefCycle
        {
            set { this._refCycle = value; }
            get { return this._refCycle; }
        }
        /// <summary>
        /// 显示制式
        /// 00:25FPS,10:30FPS
        /// </summary>
        public Int16 ScreenPro
        {
            // 00 and 0 are the same Int16, so the listed 25 FPS code is also what a fresh instance
            // holds.
            set { this._screenPro = value; }
            get { return this._screenPro; }
        }
        /// <summary>
        /// 编码
        /// </summary>
        public Int16 CodeForm
        {
            // CodeForm is a second Int16 alongside CodeFormId; the two are stored separately and
            // nothing here keeps them in step.
            set { this._codeForm = value; }
            get { return this._codeForm; }
        }
        public DateTime CreateTime
        {
            set { this._createTime = value; }
            get { return this._createTime; }
        }
        public DateTime ModifyTime
        {
            set { this._modifyTime = value; }
            get { return this._modifyTime; }
        }
        /// <summary>
        /// 采集状态
        /// 0:入库采集,1:无库采集
        /// </summary>
        public Int16 MeterState
        {
            // A fresh instance holds 0, which the list above reads as collection with storage.
            set { this._meterState = value; }
            get { return this._meterState; }
        }


        #endregion Model
    }
}
