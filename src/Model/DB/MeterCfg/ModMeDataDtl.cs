/*
 * Records one data segment belonging to a main record. It holds the parent id MeDataMainId, how
 * its file was obtained, the file and table names and a channel count. It also holds a time
 * window, the id of the database info the segment was saved to, and an archive calculation flag.
 * Properties are plain field accessors, so BeginTime is never checked against EndTime.
 */
using System;

namespace Model.DB.MeterCfg
{
    public class ModMeDataDtl
    {
        #region Model
        private int _id;
        private int _meDataMainId;
        private Int16 _fileGetTypeId;
        private string _fileName;
        private Int16 _hisChanNum;
        private DateTime _beginTime;
        private DateTime _endTime;
        private int _saveDBInfoId;
        private string _tableName;

        private Int16 _aDState;
        /// <summary>
        /// Leaves strings null, numbers 0 and both times at DateTime.MinValue; ADState 0 reads as
        /// not yet calculated.
        /// </summary>
        public ModMeDataDtl()
        { }

        public ModMeDataDtl(int id, int meDataMainId,
            Int16 fileGetTypeId, string fileName, Int16 hisChanNum,
            DateTime beginTime, DateTime endTime,
            int saveDBInfoId, string tableName, Int16 aDState)
        {
            this._id = id;
            this._meDataMainId = meDataMainId;
            this._fileGetTypeId = fileGetTypeId;
            this._fileName = fileName;
            this._hisChanNum = hisChanNum;
            this._beginTime = beginTime;
            this._endTime = endTime;
            this._saveDBInfoId = saveDBInfoId;
            this._tableName = tableName;
            this._aDState = aDState;
        }
        public int Id
        {
            set { this._id = value; }
            get { return this._id; }
        }
        public int MeDataMainId
        {
            set { this._meDataMainId = value; }
            get { return this._meDataMainId; }
        }
        /// <summary>
        /// FileGetType
        /// 0默认方式,1一周,2一月,3一年
        /// </summary>
        public Int16 FileGetTypeId
        {
            // Fresh instances hold 0, the default method in the list above.
            set { this._fileGetTypeId = value; }
            get { return this._fileGetTypeId; }
        }
        public string FileName
        {
            set { this._fileName = value; }
            get { return this._fileName; }
        }
        /// <summary>
        /// Int16 here but int in ViewMeDataMain, so a view value above 32767 fits there but not
        /// here.
        /// </summary>
        public Int16 HisChanNum
        {
            set { this._hisChanNum = value; }
            get { return this._hisChanNum; }
        }
        public DateTime BeginTime
        {
            set { this._beginTime = value; }
            get { return this._beginTime; }
        }
        public DateTime EndTime
        {
            set { this._endTime = value; }
            get { return this._endTime; }
        }
        public int SaveDBInfoId
        {
            set { this._saveDBInfoId = value; }
            get { return this._saveDBInfoId; }
        }
        public string TableName
        {
            set { this._tableName = value; }
            get { return this._tableName; }
        }
        /// <summary>
        /// 归档计算状态
        /// 0,未计算,1,已经计算
        /// </summary>
        public Int16 ADState
        {
            set { this._aDState = value; }
            get { return this._aDState; }
        }
        #endregion Model

    }
}
