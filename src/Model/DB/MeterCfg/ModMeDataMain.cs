/*
 * Describes a recorded data set shown as a curve: its name, the configuration id it was made with
 * and its overall time span. It also holds grid and colour settings, an interval, an archive
 * state, a deletion time, file paths, a table name and the Y axis range. The constructor fills the
 * core fields, while ProPath, RectPath, TableName, ShowModel, YMin and YMax are set only through
 * properties. ViewMeDataMain extends this type with query and database details.
 */
using System;

namespace Model.DB.MeterCfg
{
    public class ModMeDataMain
    {

        /// <summary>
        /// ReadChlNum is the only value outside the Model region that the constructor sets.
        /// </summary>
        public int ReadChlNum
        {
            get { return _readChlNum; }
            set { _readChlNum = value; }
        }
        /// <summary>
        /// YMin and YMax start at 0 and 100 through their field initializers, which both
        /// constructors keep because neither assigns them. Nothing keeps YMin below YMax.
        /// </summary>
        public double YMin
        {
            get { return _YMin; }
            set { _YMin = value; }
        }

        public double YMax
        {
            get { return _YMax; }
            set { _YMax = value; }
        }





        #region Model
        private int _id;
        private string _recordName;
        private Int16 _meDataCfgMainId;
        private DateTime _allBeginTime;
        private DateTime _allEndTime;
        private int _gridColor;
        private int _backColor;
        private int _xGrid;
        private int _yGrid;
        private int _showGrid;
        private int _interVal;
        private Int16 _aMState;
        private string _delTime;
        private string _rectPath;
        private double _YMin = 0;
        private double _YMax = 100;
        private int _readChlNum;
        private string _ProPath;
        /// <summary>
        /// Leaves strings null, numbers 0 except YMax at 100, and both times at DateTime.MinValue.
        /// </summary>
        public ModMeDataMain()
        { }

        /// <summary>
        /// gridColor and backColor arrive as Int16 and widen into int fields, so a colour above
        /// 32767 cannot be passed here even though the properties accept it. ProPath, RectPath and
        /// TableName stay null after this call.
        /// </summary>
        public ModMeDataMain(int id, string recordName, Int16 meDataCfgMainId,
            DateTime allBeginTime, DateTime allEndTime, Int16 gridColor,
            Int16 backColor, int xGrid, int yGrid, int showGrid,
            int interVal, Int16 aMState, string delTime, int readChlNum)
        {
            this._id = id;
            this._recordName = recordName;
            this._meDataCfgMainId = meDataCfgMainId;
            this._allBeginTime = allBeginTime;
            this._allEndTime = allEndTime;
            this._gridColor = gridColor;
            this._backColor = backColor;
            this._xGrid = xGrid;
            this._yGrid = yGrid;
            this._showGrid = showGrid;
            this._interVal = interVal;
            this._aMState = aMState;
            this._delTime = delTime;
            this._readChlNum = readChlNum;
        }
        public string ProPath
        {
            set { this._ProPath = value; }
            get { return this._ProPath; }
        }
        /// <summary>
        /// Held separately from any ModMeDataDtl instance; copying the name across is left to the
        /// caller.
        /// </summary>
        private string _tableName;
        /// <summary>
        /// 数据表名（MeDataDtl.TableName）
        /// </summary>
        public string TableName
        {
            set { this._tableName = value; }
            get { return this._tableName; }
        }

        private int _ShowModel = 0;
        /// <summary>
        /// 用于更加细致的控制曲线控件的显示
        /// 数值区间很大时，显示有点乱，因此需要进行处理
        /// </summary>
        public int ShowModel
        {
            set { this._ShowModel = value; }
            get { return this._ShowModel; }
        }
        public int Id
        {
            set { this._id = value; }
            get { return this._id; }
        }
        public string RecordName
        {
            set { this._recordName = value; }
            get { return this._recordName; }
        }
        public Int16 MeDataCfgMainId
        {
            set { this._meDataCfgMainId = value; }
            get { return this._meDataCfgMainId; }
        }
        public DateTime AllBeginTime
        {
            set { this._allBeginTime = value; }
            get { return this._allBeginTime; }
        }
        public DateTime AllEndTime
        {
            set { this._allEndTime = value; }
            get { return this._allEndTime; }
        }
        public int GridColor
        {
            set { this._gridColor = value; }
            get { return this._gridColor; }
        }
        public int BackColor
        {
            set { this._backColor = value; }
            get { return this._backColor; }
        }
        public int XGrid
        {
            set { this._xGrid = value; }
            get { return this._xGrid; }
        }
        public int YGrid
        {
            set { this._yGrid = value; }
            get { return this._yGrid; }
        }
        public int ShowGrid
        {
            set { this._showGrid = value; }
            get { return this._showGrid; }
        }
        public int InterVal
        {
            set { this._interVal = value; }
            get { return this._interVal; }
        }
        /// <summary>
        /// 归档状态
        /// 0:入库否，1：以入影档
        /// </summary>
        public Int16 AMState
        {
            // Int16 code; both constructors can leave 0 here, which the list above reads as not
            // yet archived.
            set { this._aMState = value; }
            get { return this._aMState; }
        }
        /// <summary>
        /// Kept as a string, not a DateTime, so its format is whatever text the caller stores.
        /// </summary>
        public string DelTime
        {
            set { this._delTime = value; }
            get { return this._delTime; }
        }
        /// <summary>
        /// DEL.rec文件路径
        /// </summary>
        public string RectPath
        {
            set { this._rectPath = value; }
            get { return this._rectPath; }
        }
        #endregion Model

    }
}
