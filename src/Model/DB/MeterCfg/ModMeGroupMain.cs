/*
 * Holds the display settings of a channel group: id, name, span time, interval multiplier, a Y
 * axis display mode, and the query duration with its unit id. Every member is a plain int or
 * string property whose only defaults are 0 and null.
 */
namespace Model.DB.MeterCfg
{
    public class ModMeGroupMain
    {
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
        private int _id;
        private string _groupName;
        private int _spanTime;
        private int _intervalMult;
        private int _showYModel;
        //数据采集时长(以某单位查询的总时长(单位秒))
        private int _intervalTime;
        //时长单位ID（秒，分，小时，天）
        private int _intervalTimeTypeId;
        public int Id
        {
            set { this._id = value; }
            get { return this._id; }
        }

        public string GroupName
        {
            set { this._groupName = value; }
            get { return this._groupName; }
        }

        /// <summary>
        /// SpanTime, IntervalMult and ShowYModel all start at 0; nothing here relates SpanTime to
        /// IntervalTime.
        /// </summary>
        public int SpanTime
        {
            set { this._spanTime = value; }
            get { return this._spanTime; }
        }

        public int IntervalMult
        {
            set { this._intervalMult = value; }
            get { return this._intervalMult; }
        }

        public int ShowYModel
        {
            set { this._showYModel = value; }
            get { return this._showYModel; }
        }
    }
}
