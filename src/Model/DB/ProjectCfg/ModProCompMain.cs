/*
 * Models a data information scheme: a name, a time interval split into days, hours and minutes,
 * creation and modification times, and an enabled state. The class stores these parts separately
 * and never combines them, so any total interval is worked out by its callers.
 */
using System;

namespace Model.DB.ProjectCfg
{
    /// <summary>
    /// 数据信息方案模型
    /// </summary>
    public class ModProCompMain
    {
        private int _id;
        private string _cMName;
        private short _daySpan;
        private short _hourSpan;
        /// <summary>
        /// Minutes use int while days and hours use short, so a large interval can sit entirely in
        /// the minute field.
        /// </summary>
        private int _minuteSpan;
        private System.DateTime _createTime;
        private System.DateTime _modifyTime;
        private short _cMState;

        public ModProCompMain() { }
        /// <summary>
        /// Assigns the eight arguments in order with no checks, so a negative span or a ModifyTime
        /// earlier than CreateTime is stored as given.
        /// </summary>
        public ModProCompMain(int id, string cMName, short daySpan, short hourSpan, int minuteSpan, System.DateTime createTime, System.DateTime modifyTime, short cMState)
        {
            _id = id;
            _cMName = cMName;
            _daySpan = daySpan;
            _hourSpan = hourSpan;
            _minuteSpan = minuteSpan;
            _createTime = createTime;
            _modifyTime = modifyTime;
            _cMState = cMState;
        }
        //数据方案明细主键ID
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        //数据方案名称
        public string CMName
        {
            get { return _cMName; }
            set { _cMName = value; }
        }
        //时间间隔天数
        public short DaySpan
        {
            get { return _daySpan; }
            set { _daySpan = value; }
        }
        //时间间隔小时
        public short HourSpan
        {
            get { return _hourSpan; }
            set { _hourSpan = value; }
        }
        //时间间隔分钟
        public int MinuteSpan
        {
            get { return _minuteSpan; }
            set { _minuteSpan = value; }
        }
        //创建时间
        public System.DateTime CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        //修改时间
        public System.DateTime ModifyTime
        {
            get { return _modifyTime; }
            set { _modifyTime = value; }
        }
        //启用状态
        public short CMState
        {
            get { return _cMState; }
            set { _cMState = value; }
        }
    }
}
