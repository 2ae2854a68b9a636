/*
 * Extends a channel configuration with the details used to place it within a group. It adds group
 * and group-data ids, record, project and file names and paths, a database and table name, and a
 * field name. It also adds a start time, an interval and span, and a multi-check flag. All members
 * are field-backed properties with no checks, and the inherited channel settings are reachable
 * through the same object.
 */
using System;

namespace Model.DB.MeterCfg
{
    public class ModMeGroupDtl : ModMeDataCfgDtl
    {
        #region
        private int _GroupMainId;
        private string _RecPath;
        private string _RecName;
        private string _FileName;
        private int _FileID;
        private DateTime _StartTime;
        private int _InterVal;


        private int _TimeSpan;

        private string _ProPath;

        private string _TableName;
        private string _DbName;
        private int _meGroupDataMainID;
        /// <summary>
        /// Starts true through its initializer, unlike the inherited IsShowVAC, so a new entry
        /// counts as checked until a caller clears it.
        /// </summary>
        public bool MulCheck
        {
            get { return _MulCheck; }
            set { _MulCheck = value; }
        }
        public int MeGroupDataMainID
        {
            set { this._meGroupDataMainID = value; }
            get { return this._meGroupDataMainID; }
        }
        public string TableName
        {
            set { this._TableName = value; }
            get { return this._TableName; }
        }
        public string DbName
        {
            set { this._DbName = value; }
            get { return this._DbName; }
        }
        public int GroupMainId
        {
            set { this._GroupMainId = value; }
            get { return this._GroupMainId; }
        }

        public int TimeSpan
        {
            set { this._TimeSpan = value; }
            get { return this._TimeSpan; }
        }

        public int InterVal
        {
            set { this._InterVal = value; }
            get { return this._InterVal; }
        }

        public int FileID
        {
            set { this._FileID = value; }
            get { return this._FileID; }
        }

        /// <summary>
        /// Backed by _RecPath; the property and field names differ, so search for both when tracing
        /// uses.
        /// </summary>
        public string RectPath//自建路径属性,以便其他方法利用
        {
            set { this._RecPath = value; }
            get { return this._RecPath; }
        }

        public string ProPath
        {
            set { this._ProPath = value; }
            get { return this._ProPath; }
        }
        public string RecName
        {
            set { this._RecName = value; }
            get { return this._RecName; }
        }
        public string FileName
        {
            set { this._FileName = value; }
            get { return this._FileName; }
        }
        /// <summary>
        /// Starts at DateTime.MinValue because no constructor here sets it.
        /// </summary>
        public DateTime StartTime
        {
            set { this._StartTime = value; }
            get { return this._StartTime; }
        }



        #endregion

        private string _fieldName;

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        private bool _MulCheck = true;
    }
}
