/*
 * Models one detail row of a configuration scheme. It records which project, scheme and device row
 * the row belongs to, which channel it covers, when it begins and whether it is enabled. Both
 * constructors only store values; nothing is validated or derived.
 */
using System;

namespace Model.DB.ProjectCfg
{
    /// <summary>
    /// 组态方案明细表模型
    /// </summary>
    public class ModProCompDtl
    {
        private int _id;
        private int _proCompMainId;
        private int _projectMainId;
        private int _meDataMainId;
        /// <summary>
        /// The channel number and the state are short, so values beyond 32767 cannot be held.
        /// </summary>
        private short _chLNum;
        private System.DateTime _beginTime;
        private short _infoState;

        public ModProCompDtl() { }
        /// <summary>
        /// Copies the seven arguments into the matching fields in order. The parameterless
        /// constructor leaves ids and states at 0 and BeginTime at DateTime.MinValue.
        /// </summary>
        public ModProCompDtl(int id, int proCompMainId, int projectMainId, int meDataMainId, short chLNum, System.DateTime beginTime, short infoState)
        {
            _id = id;
            _proCompMainId = proCompMainId;
            _projectMainId = projectMainId;
            _meDataMainId = meDataMainId;
            _chLNum = chLNum;
            _beginTime = beginTime;
            _infoState = infoState;
        }
        //位图主键ID
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        //数据信息方案明细主键ID
        public int ProCompMainId
        {
            get { return _proCompMainId; }
            set { _proCompMainId = value; }
        }
        //工程主键ID
        public int ProjectMainId
        {
            get { return _projectMainId; }
            set { _projectMainId = value; }
        }
        //设备配置设备行主键ID
        public int MeDataMainId
        {
            get { return _meDataMainId; }
            set { _meDataMainId = value; }
        }
        //通道编号
        public short ChLNum
        {
            get { return _chLNum; }
            set { _chLNum = value; }
        }
        //开始时间
        public System.DateTime BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }
        //明细启用状态
        public short InfoState
        {
            get { return _infoState; }
            set { _infoState = value; }
        }
    }
}
