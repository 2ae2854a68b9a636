/*
 * Carries the settings of one channel in a data configuration: its numbering, name, tag, display
 * format, range limits, descriptive text, colour, and a parent link through MeDataCfgId. Every
 * member is a plain field-backed property with no checks, so any relation such as ChlRangeL lying
 * below ChlRangeH is left to callers. The constructor fills only the string fields, so a new
 * instance returns empty strings rather than null, while numbers stay 0 and flags false.
 * ModMeGroupDtl derives from this type and adds group and file details.
 */
namespace Model.DB.MeterCfg
{
    public class ModMeDataCfgDtl
    {

        /// <summary>
        /// VacID and IsShowVAC sit outside the Model region but behave like the other properties;
        /// they start at 0 and false.
        /// </summary>
        public int VacID
        {
            get { return _VacID; }
            set { _VacID = value; }
        }

        #region Model
        private int _id;
        private int _hisChlNum;
        private string _rlyChlName;
        private string _tag;
        private int _decimals;
        private int _aISample;
        private string _unit;
        private double _chlRangeL;
        private double _chlRangeH;
        private string _chlDesc;
        private string _chlUserInfo;
        private string _chlColor;
        private int _check;
        private int _MeDataCfgId;
        private string _chlDescNO;
        private string _chlDescOFF;
        private int _chlType;
        private int _VacID;
        private bool _isShowVAC;
        public bool IsShowVAC
        {
            get { return _isShowVAC; }
            set { _isShowVAC = value; }
        }

        /// <summary>
        /// Sets the eight string fields to empty strings so reads on a fresh row never return null;
        /// the numeric fields, ChlRangeL and ChlRangeH included, remain 0 and IsShowVAC stays
        /// false.
        /// </summary>
        public ModMeDataCfgDtl()
        {
            _rlyChlName = string.Empty;
            _tag = string.Empty;
            _unit = string.Empty;
            _chlDesc = string.Empty;
            _chlUserInfo = string.Empty;
            _chlColor = string.Empty;
            _chlDescNO = string.Empty;
            _chlDescOFF = string.Empty;
        }
        /// <summary>
        /// Stored as int, while ModMeDataCfgMain.Id is Int16, so any Int16 id fits here without
        /// loss; nothing here checks that a matching row exists.
        /// </summary>
        public int MeDataCfgId
        {
            set { this._MeDataCfgId = value; }
            get { return this._MeDataCfgId; }
        }
        public int Id
        {
            set { this._id = value; }
            get { return this._id; }
        }
        /// <summary>
        /// 采集通道编号
        /// </summary>
        public int HisChlNum
        {
            set { this._hisChlNum = value; }
            get { return this._hisChlNum; }
        }
        /// <summary>
        /// 实时通道名称
        /// </summary>
        public string RlyChlName
        {
            set { this._rlyChlName = value; }
            get { return this._rlyChlName; }
        }
        /// <summary>
        /// 编码
        /// </summary>
        public string Tag
        {
            set { this._tag = value; }
            get { return this._tag; }
        }
        /// <summary>
        /// 小数位
        /// </summary>
        public int Decimals
        {
            set { this._decimals = value; }
            get { return this._decimals; }
        }
        /// <summary>
        /// AI采样窗口
        /// </summary>
        public int AISample
        {
            set { this._aISample = value; }
            get { return this._aISample; }
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            set { this._unit = value; }
            get { return this._unit; }
        }
        /// <summary>
        /// 下限值
        /// </summary>
        public double ChlRangeL
        {
            // Both limits are doubles with no ordering enforced; a fresh instance has 0 for each.
            set { this._chlRangeL = value; }
            get { return this._chlRangeL; }
        }
        /// <summary>
        /// 上限值
        /// </summary>
        public double ChlRangeH
        {
            set { this._chlRangeH = value; }
            get { return this._chlRangeH; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string ChlDesc
        {
            set { this._chlDesc = value; }
            get { return this._chlDesc; }
        }
        /// <summary>
        /// 用户信息
        /// </summary>
        public string ChlUserInfo
        {
            set { this._chlUserInfo = value; }
            get { return this._chlUserInfo; }
        }
        /// <summary>
        /// 通道颜色
        /// </summary>
        public string ChlColor
        {
            set { this._chlColor = value; }
            get { return this._chlColor; }
        }
        /// <summary>
        /// Check is an int rather than a bool, so any value can be stored; the constructor leaves
        /// it at 0.
        /// </summary>
        public int Check
        {
            set { this._check = value; }
            get { return this._check; }
        }

        /// <summary>
        /// ChlDescNO and ChlDescOFF start as empty strings like the other texts and are never
        /// combined with ChlDesc here.
        /// </summary>
        public string ChlDescNO
        {
            set { this._chlDescNO = value; }
            get { return this._chlDescNO; }
        }
        public string ChlDescOFF
        {
            set { this._chlDescOFF = value; }
            get { return this._chlDescOFF; }
        }

        public int ChlType
        {
            get { return this._chlType; }
            set { this._chlType = value; }
        }


        #endregion Model

    }
}
