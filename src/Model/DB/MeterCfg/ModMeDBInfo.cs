/*
 * Describes one database entry as a mutable record: an int id, a name, a key string, two path
 * strings and an Int16 state. It is filled either by the six-argument constructor or through the
 * properties. No property validates or converts its value, so DBState can hold numbers outside the
 * documented 0 to 2 set.
 */
using System;

namespace Model.DB.MeterCfg
{
    public class ModMeDBInfo
    {
        #region Model
        private int _id;
        private string _dBName;
        private string _dBKey;
        private string _dBDiscPath;
        private string _dBAbsPath;
        private Int16 _dBState;

        /// <summary>
        /// Leaves the strings null, Id 0 and DBState 0, which the state comment reads as unused.
        /// </summary>
        public ModMeDBInfo()
        { }

        /// <summary>
        /// Copies each argument as given, so null strings stay null.
        /// </summary>
        public ModMeDBInfo(int id, string dBName, string dBKey,
            string dBDiscPath, string dBAbsPath, Int16 dBState)
        {
            this._id = id;
            this._dBName = dBName;
            this._dBKey = dBKey;
            this._dBDiscPath = dBDiscPath;
            this._dBAbsPath = dBAbsPath;
            this._dBState = dBState;
        }
        public int Id
        {
            set { this._id = value; }
            get { return this._id; }
        }
        public string DBName
        {
            set { this._dBName = value; }
            get { return this._dBName; }
        }
        public string DBKey
        {
            set { this._dBKey = value; }
            get { return this._dBKey; }
        }
        /// <summary>
        /// 数据库路径
        /// </summary>
        public string DBDiscPath
        {
            set { this._dBDiscPath = value; }
            get { return this._dBDiscPath; }
        }
        public string DBAbsPath
        {
            set { this._dBAbsPath = value; }
            get { return this._dBAbsPath; }
        }
        /// <summary>
        /// 数据库使用状态
        /// 0:未用,1:已用,2:未存储
        /// </summary>
        public Int16 DBState
        {
            set { this._dBState = value; }
            get { return this._dBState; }
        }
        #endregion Model

    }
}
