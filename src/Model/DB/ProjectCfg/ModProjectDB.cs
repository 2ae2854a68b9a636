/*
 * Models one database file registered to a project. It holds the file's name, relative and
 * absolute paths, encryption key, type, creation time, record audit times, state and a Modbus
 * start address id. Times are held as strings rather than DateTime, so their format depends on
 * whoever fills them, and nothing here parses or compares them. Apart from the constructors, each
 * member is a field with a pass-through property.
 */
namespace Model.DB.ProjectCfg
{
    /// <summary>
    /// 工程数据库 model  
    /// </summary>
    public class ModProjectDB
    {
        /// <summary>
        /// Leaves strings null and numbers 0.
        /// </summary>
        public ModProjectDB() { }
        /// <summary>
        /// Takes eleven values and copies them into the same-named fields; none of the parameters
        /// is a Modbus start address id.
        /// </summary>
        public ModProjectDB(int id, int projectMainId, string dBName, string dBDiscPath, string dBAbsPath, string dBKey, short dBType, string dBCreateTime, string createTime, string modifyTime, short dBState)
        {
            _id = id;
            _projectMainId = projectMainId;
            _dBName = dBName;
            _dBDiscPath = dBDiscPath;
            // The relative and absolute paths are stored independently, so setting one does not
            // update the other.
            _dBAbsPath = dBAbsPath;
            _dBKey = dBKey;
            // DBType and DBState are short codes whose meanings are not defined in this class.
            _dBType = dBType;
            // DBCreateTime is the database's own creation time, while CreateTime and ModifyTime
            // belong to the record; all three are strings.
            _dBCreateTime = dBCreateTime;
            _createTime = createTime;
            _modifyTime = modifyTime;
            _dBState = dBState;
            _modbusSTAddressID = ModbusSTAddressID;
        }
        private int _id;
        /// <summary>
        /// 数据库Id
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 工程主表Id
        /// </summary>
        private int _projectMainId;
        /// <summary>
        /// 工程主表Id
        /// </summary>
        public int ProjectMainId
        {
            get { return _projectMainId; }
            set { _projectMainId = value; }
        }
        /// <summary>
        /// 数据库名称
        /// </summary>
        private string _dBName;

        /// <summary>
        /// 数据库名称
        /// </summary>
        public string DBName
        {
            get { return _dBName; }
            set { _dBName = value; }
        }
        /// <summary>
        /// 数据库的相对路径
        /// </summary>
        private string _dBDiscPath;
        /// <summary>
        /// 数据库的相对路径
        /// </summary>
        public string DBDiscPath
        {
            get { return _dBDiscPath; }
            set { _dBDiscPath = value; }
        }
        /// <summary>
        /// 数据库的绝对路径
        /// </summary>
        private string _dBAbsPath;
        /// <summary>
        /// 数据库的绝对路径
        /// </summary>
        public string DBAbsPath
        {
            get { return _dBAbsPath; }
            set { _dBAbsPath = value; }
        }
        /// <summary>
        /// 加密的密匙
        /// </summary>
        private string _dBKey;
        /// <summary>
        /// 加密的密匙
        /// </summary>
        public string DBKey
        {
            get { return _dBKey; }
            set { _dBKey = value; }
        }
        /// <summary>
        /// 数据库类型
        /// </summary>
         private  short _dBType;
        /// <summary>
        /// 数据库类型
        /// </summary>
        public short DBType
        {
            get { return _dBType; }
            set { _dBType = value; }
        }
        /// <summary>
        /// 数据库的创建时间
        /// </summary>
        private string _dBCreateTime;
        /// <summary>
        /// 数据库的创建时间
        /// </summary>
        public string DBCreateTime
        {
            get { return _dBCreateTime; }
            set { _dBCreateTime = value; }
        }
        /// <summary>
        /// 记录的创建时间
        /// </summary>
        private  string _createTime;
        /// <summary>
        /// 记录的创建时间
        /// </summary>
        public string CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        /// <summary>
        /// 记录的修改时间
        /// </summary>
        private  string _modifyTime;

        /// <summary>
        /// 记录的修改时间
        /// </summary>
        public string ModifyTime
        {
            get { return _modifyTime; }
            set { _modifyTime = value; }
        }
        /// <summary>
        /// 记录状态
        /// </summary>
        private short _dBState;
        /// <summary>
        /// 记录状态
        /// </summary>
        public short DBState
        {
            get { return _dBState; }
            set { _dBState = value; }
        }
        /// <summary>
        /// Modbus起始地址ID
        /// </summary>
        private int _modbusSTAddressID;
        /// <summary>
        /// No constructor argument feeds this value, so it stays 0 until assigned through this
        /// setter.
        /// </summary>
        public int ModbusSTAddressID
        {
            get { return _modbusSTAddressID; }
            set { _modbusSTAddressID = value; }
        }

    }
}
