/*
 * Carries one row of group data settings between the database layer and its callers. It holds ids
 * linking a group, a data entry and a data configuration, along with record names, a schedule
 * start and end, storage paths, a table name and a sampling interval. It has no logic; every
 * property reads and writes its field directly.
 */
using System;

namespace Model.DB.Meter
{
    public class ModMeGroupDataMain
    {
        private int _Id;
        private int _GroupMainId;
        private int _MeDataMainId;
        private string _RecordName;
        /// <summary>
        /// DateTime fields stay at DateTime.MinValue until set, and nothing checks that
        /// SchBeginTime comes before SchEndTime.
        /// </summary>
        private DateTime _SchBeginTime;
        private DateTime _SchEndTime;
        private int _MeDataCfgMainId;
        private string _ProPath;
        /// <summary>
        /// _RecName is a separate field from _RecordName, and the two are not kept in step.
        /// </summary>
        private string _RecName;
        private string _TableName;
        private string _DBAbsPath;
        /// <summary>
        /// The interval value carries no unit in this class and is read together with
        /// _intervalTimeTypeId.
        /// </summary>
        private int _intervalTime;
        private int _intervalTimeTypeId;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public int GroupMainId
        {
            get { return _GroupMainId; }
            set { _GroupMainId = value; }
        }
        public int MeDataMainId
        {
            get { return _MeDataMainId; }
            set { _MeDataMainId = value; }
        }
        public string RecordName
        {
            get { return _RecordName; }
            set { _RecordName = value; }

        }
        public DateTime SchBeginTime
        {
            get { return _SchBeginTime; }
            set { _SchBeginTime = value; }
        }
        public DateTime SchEndTime
        {
            get { return _SchEndTime; }
            set { _SchEndTime = value; }
        }
        public int MeDataCfgMainId
        {
            get { return _MeDataCfgMainId; }
            set { _MeDataCfgMainId = value; }
        }
        public string ProPath
        {
            get { return _ProPath; }
            set { _ProPath = value; }
        }
        public string DBAbsPath
        {
            get { return _DBAbsPath; }
            set { _DBAbsPath = value; }
        }
        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }
        public string RecName
        {
            get { return _RecName; }
            set { _RecName = value; }
        }
        public int IntervalTime
        {
            get { return _intervalTime; }
            set { _intervalTime = value; }
        }
        public int IntervalTimeTypeId
        {
            get { return _intervalTimeTypeId; }
            set { _intervalTimeTypeId = value; }
        }

        /// <summary>
        /// Leaves every field at its default: 0 for ints, null for strings and DateTime.MinValue
        /// for times.
        /// </summary>
        public ModMeGroupDataMain() { }

    }
}
