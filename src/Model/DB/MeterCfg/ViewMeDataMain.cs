/*
 * Extends a recorded data set with what a query needs. It adds a database name and paths, the .rec
 * path and name, a search window, file retrieval and save ids, a channel count and a file-kind
 * tag. It also adds the query duration with its unit and a view mode. No constructor is declared,
 * so the base parameterless constructor runs and base defaults such as YMax 100 apply, while the
 * added fields start at 0, null or DateTime.MinValue.
 */
using System;

namespace Model.DB.MeterCfg
{
    public class ViewMeDataMain : ModMeDataMain
    {
        private int _fileGetTypeId = 0;
        private int _saveDBInfoId = 0;
        private int _hisChanNum = 0;

        private string _dBAbsPath;
        private string _rectPath;
        private DateTime _schBeginTime;
        private DateTime _schEndTime;
        private string _recName;
        private string _dBName;
        private string _DBDiscPath;
        private int _tag;

        //数据采集时长(以某单位查询的总时长(单位秒))
        private int _intervalTime;
        //时长单位ID（秒，分，小时，天）
        private int _intervalTimeTypeId;
        /// <summary>
        /// ViewModel and ShowModel (the latter in ModMeDataMain) default to 0, the plain live-query
        /// and default display cases for callers that never set them.
        /// </summary>
        private int _ViewModel = 0;

        public string DBDiscPath
        {
            set { this._DBDiscPath = value; }
            get { return this._DBDiscPath; }
        }
        public string DBAbsPath
        {
            set { this._dBAbsPath = value; }
            get { return this._dBAbsPath; }
        }

        /// <summary>
        /// 查询的.rec文件的绝对路径
        /// </summary>
        public string RectPath
        {
            // This class declares its own RectPath with its own field, hiding
            // ModMeDataMain.RectPath. A value set through a ViewMeDataMain reference is not seen
            // when the same object is used as a ModMeDataMain, and the reverse also holds.
            set { this._rectPath = value; }
            get { return this._rectPath; }
        }

        /// <summary>
        /// 查询开始时间
        /// </summary>
        public DateTime SchBeginTime
        {
            set { this._schBeginTime = value; }
            get { return this._schBeginTime; }
        }

        /// <summary>
        /// 查询结束时间
        /// </summary>
        public DateTime SchEndTime
        {
            set { this._schEndTime = value; }
            get { return this._schEndTime; }
        }

        public int FileGetTypeId
        {
            set { this._fileGetTypeId = value; }
            get { return this._fileGetTypeId; }
        }
        public int SaveDBInfoId
        {
            set { this._saveDBInfoId = value; }
            get { return this._saveDBInfoId; }
        }
        /// <summary>
        /// int here while ModMeDataDtl.HisChanNum is Int16, so values above 32767 fit here but not
        /// there.
        /// </summary>
        public int HisChanNum
        {
            set { this._hisChanNum = value; }
            get { return this._hisChanNum; }
        }

        public string RecName
        {
            set { this._recName = value; }
            get { return this._recName; }
        }
        public string DBName
        {
            set { this._dBName = value; }
            get { return this._dBName; }
        }
        /// <summary>
        /// 1.arp,2.rec
        /// </summary>
        public int Tag
        {
            // A fresh object holds 0, which is neither of the listed kinds 1 and 2.
            get { return _tag; }
            set { _tag = value; }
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
        /// 用于判断是实时动态查询还是归档后打开数据，
        /// 以便于对离线打开状态进行灵活的处理
        /// </summary>
        public int ViewModel
        {
            set { this._ViewModel = value; }
            get { return this._ViewModel; }
        }

    }
}
