/*
 * Models one project entry: its id, its name, the path and encryption key of its project file,
 * creation and modification times as strings, a state and a selection value. It has no logic; the
 * constructors and properties only copy values.
 */
namespace Model.DB.ProjectCfg
{
    /// <summary>
    /// 工程信息模型
    /// </summary>
    public class ModProjectMain
    {
        public ModProjectMain() { }
        /// <summary>
        /// Copies the eight arguments in order. selectState is taken as an int, so nothing limits
        /// it to two values.
        /// </summary>
        public ModProjectMain(int id, string proName, string shmPath, string shmKey, string createTime, string modifyTime, int state, int selectState)
        {
            _id = id;
            _proName = proName;
            _shmPath = shmPath;
            _shmKey = shmKey;
            _createTime = createTime;
            _modifyTime = modifyTime;
            // State and SelectState are independent ints; setting one never changes the other.
            _state = state;
            _selectState = selectState;
        }
        /// <summary>
        /// 数据库的Id
        /// </summary>
        private int _id;
        /// <summary>
        /// 数据库的Id
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 工程名称
        /// </summary>
        private string _proName;

        /// <summary>
        /// 工程名称
        /// </summary>
        public string ProName
        {
            get { return _proName; }
            set { _proName = value; }
        }
        /// <summary>
        /// 工程文件的路径
        /// </summary>
        private string _shmPath;
        /// <summary>
        /// 工程文件的路径
        /// </summary>
        public string ShmPath
        {
            get { return _shmPath; }
            set { _shmPath = value; }
        }
        /// <summary>
        /// 工程加密的KEY
        /// </summary>
        private string _shmKey;
        /// <summary>
        ///  工程加密的KEY
        /// </summary>
        public string ShmKey
        {
            get { return _shmKey; }
            set { _shmKey = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        private string _createTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        /// <summary>
        /// 修改的时间
        /// </summary>
        private string _modifyTime;
        /// <summary>
        /// 修改的时间
        /// </summary>
        public string ModifyTime
        {
            get { return _modifyTime; }
            set { _modifyTime = value; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        private int _state;
        /// <summary>
        /// 状态
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// 记录当前选中的工程
        /// </summary>
        private int _selectState;
        /// <summary>
        /// Each object keeps its own value, so nothing here stops several projects from being
        /// marked as selected at once.
        /// </summary>
        public int SelectState
        {
            get { return _selectState; }
            set { _selectState = value; }
        }
    }
}
