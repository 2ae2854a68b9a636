/*
 * Holds one row of a key table as a plain mutable record: an Int16 id, a key code string and a
 * creation time, each exposed through a get/set property with no checks.
 */
using System;

namespace Model.DB.MeterCfg
{
    /// <summary>
    /// Model: DBKey表数据模型
    /// Function: DBKey表数据模型
    /// </summary>
    public class ModDBKey
    {
        private Int16 _id;
        private string _keyCode;
        private DateTime _createTime;

        /// <summary>
        /// Leaves every field at its default: Id 0, KeyCode null and CreateTime DateTime.MinValue.
        /// </summary>
        public ModDBKey()
        { }

        public ModDBKey(Int16 id, string keyCode,
            DateTime createTime)
        {
            this._id = id;
            this._keyCode = keyCode;
            this._createTime = createTime;
        }

        public Int16 Id
        {
            set { this._id = value; }
            get { return this._id; }
        }

        public string KeyCode
        {
            set { this._keyCode = value; }
            get { return this._keyCode; }
        }

        public DateTime CreateTime
        {
            set { this._createTime = value; }
            get { return this._createTime; }
        }
    }
}
