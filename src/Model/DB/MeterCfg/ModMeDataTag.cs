/*
 * Holds one tag placed on a recorded data set: the parent MeDataMainId, the tag text, its time
 * kept as a string, an Int16 show-value flag, and StartCount and EndCount. The constructor sets
 * the first five values. StartCount and EndCount are assigned only through their properties and
 * start at 0.
 */
using System;

namespace Model.DB.MeterCfg
{
    public class ModMeDataTag
    {

        public int StartCount
        {
            get { return _StartCount; }
            set { _StartCount = value; }
        }

        public int EndCount
        {
            get { return _endCount; }
            set { _endCount = value; }
        }

        #region Model
        private int _id;
        private int _meDataMainId;
        private string _tagInfo;
        private string _tagTime;
        private Int16 _isShowValue;

        public ModMeDataTag()
        { }

        public ModMeDataTag(int id, int meDataMainId, string tagInfo,
            string tagTime, Int16 isShowValue)
        {
            this._id = id;
            this._meDataMainId = meDataMainId;
            this._tagInfo = tagInfo;
            this._tagTime = tagTime;
            this._isShowValue = isShowValue;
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
        public string TagInfo
        {
            set { this._tagInfo = value; }
            get { return this._tagInfo; }
        }
        /// <summary>
        /// A string, so ordering tags by time depends on the stored text format.
        /// </summary>
        public string TagTime
        {
            set { this._tagTime = value; }
            get { return this._tagTime; }
        }
        /// <summary>
        /// Stored as Int16 rather than bool, so any value up to 32767 is kept; a fresh instance
        /// holds 0.
        /// </summary>
        public Int16 IsShowValue
        {
            set { this._isShowValue = value; }
            get { return this._isShowValue; }
        }
        #endregion Model
        private int _StartCount;

        private int _endCount;

    }
}
