/*
 * Holds the configuration manager's selection state: the selected row index, the selected
 * project's ID and object, and the list of online meters. Each value is read and set on its own,
 * and no code here keeps SelectIndex or SelectProID in step with the project object or the list.
 * The project and list getters create empty instances on first read, so callers need no null
 * checks.
 */
using System.Collections.Generic;
using Model.DB.ProjectCfg;

namespace ProManager
{
    /// <summary>
    /// 配置管理器
    /// </summary>
    public class ProManager
    {
        private int _SelectIndex = 0;
        private List<MeterListInfo> _meterList = null;

        /// <summary>
        /// 当前选中的行
        /// </summary>
        public int SelectIndex
        {
            get { return _SelectIndex; }
            set { _SelectIndex = value; }
        }
        private ModProjectMain _ModProjectMain = null;
        /// <summary>
        /// 当前选中的项目信息
        /// </summary>
        public ModProjectMain ModProjectMain
        {
            get
            {
                // A null field, including one cleared through the setter, gives a new empty
                // project on the next read.
                if (_ModProjectMain == null)
                {
                    _ModProjectMain = new ModProjectMain();
                }
                return _ModProjectMain;
            }
            set
            {
                _ModProjectMain = value;
            }
        }

        /// <summary>
        /// 当前选中的项目的ID
        /// </summary>
        private int _selectProID = 0;

        /// <summary>
        /// 当前选中的项目的ID
        /// </summary>
        public int SelectProID
        {
            get { return _selectProID; }
            set { _selectProID = value; }
        }

        /// <summary>
        /// 在线仪表的信息
        /// </summary>
        public List<MeterListInfo> MeterList
        {
            get
            {
                // The first read, or a read after null was assigned, creates an empty list that
                // later reads share.
                if (_meterList == null)
                {
                    _meterList = new List<MeterListInfo>();
                }
                return _meterList;
            }
            set
            {
                _meterList = value;
            }
        }
    }
}
