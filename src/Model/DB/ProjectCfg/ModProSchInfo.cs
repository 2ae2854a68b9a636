/*
 * Models a project's configuration scheme. It holds the scheme's name and owning project, a time
 * window from BeginTime to EndTime with a time type, and a sampling interval given as a value plus
 * a type id. It also holds a code format with its code, audit times and a state. It is a plain
 * data holder: the constructor copies its thirteen arguments, and every property reads or writes
 * one field with no checks.
 */
using System;

namespace Model.DB.ProjectCfg
{
    /// <summary>
    /// 组态方案模型
    /// </summary>
    public class ModProSchInfo
    {
        private int _id;
        private string _schName;
        private int _projectMainId;
        /// <summary>
        /// The type id fields mix widths: _schTimeTypeId and _schCodeTypeId are short, while
        /// _faceTimeTypeId is int. Moving a value from the int field into a short one needs a
        /// narrowing cast.
        /// </summary>
        private short _schTimeTypeId;
        private System.DateTime _beginTime;
        private System.DateTime _endTime;
        /// <summary>
        /// The sampling value is a bare count; its unit comes only from _faceTimeTypeId, so the two
        /// must be read together.
        /// </summary>
        private short _faceTimeValue;
        private int _faceTimeTypeId;
        private short _schCodeTypeId;
        /// <summary>
        /// Holds the code text, whose form is chosen by _schCodeTypeId.
        /// </summary>
        private string _schCode;
        private System.DateTime _createTime;
        private System.DateTime _modifyTime;
        private short _schState;

        public ModProSchInfo() { }
        /// <summary>
        /// Nothing checks that beginTime comes before endTime or that the type ids fall in any
        /// range, so a reversed window is stored as given.
        /// </summary>
        public ModProSchInfo(int id, string schName, int projectMainId, short schTimeTypeId, System.DateTime beginTime, System.DateTime endTime, short faceTimeValue, int faceTimeTypeId, short schCodeTypeId, string schCode, System.DateTime createTime, System.DateTime modifyTime, short schState)
        {
            _id = id;
            _schName = schName;
            _projectMainId = projectMainId;
            _schTimeTypeId = schTimeTypeId;
            _beginTime = beginTime;
            _endTime = endTime;
            _faceTimeValue = faceTimeValue;
            _faceTimeTypeId = faceTimeTypeId;
            _schCodeTypeId = schCodeTypeId;
            _schCode = schCode;
            _createTime = createTime;
            _modifyTime = modifyTime;
            _schState = schState;
        }
        //组态方案主键ID
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        //组态方案名称
        public string SchName
        {
            get { return _schName; }
            set { _schName = value; }
        }
        //工程主键ID
        public int ProjectMainId
        {
            get { return _projectMainId; }
            set { _projectMainId = value; }
        }
        //时间类型 天、小时、分、时间类型
        public short SchTimeTypeId
        {
            get { return _schTimeTypeId; }
            set { _schTimeTypeId = value; }
        }
        //开始时间
        public System.DateTime BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }
        //结束时间
        public System.DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        //采样时间值
        public short FaceTimeValue
        {
            get { return _faceTimeValue; }
            set { _faceTimeValue = value; }
        }
        //采样时间类型
        public int FaceTimeTypeId
        {
            get { return _faceTimeTypeId; }
            set { _faceTimeTypeId = value; }
        }
        //编码格式 ID 字母等
        public short SchCodeTypeId
        {
            get { return _schCodeTypeId; }
            set { _schCodeTypeId = value; }
        }
        //编码
        public string SchCode
        {
            get { return _schCode; }
            set { _schCode = value; }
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
        //状态
        public short SchState
        {
            get { return _schState; }
            set { _schState = value; }
        }
    }
}
