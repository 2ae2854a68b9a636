namespace Model.DB
{
    /// <summary>
    /// 文件格式管理类
    /// </summary>
    public class FILE_BACK
    {
        /// <summary>
        /// Access数据库的格式
        /// </summary>
        public static string MDB = ".mdb";

        /// <summary>
        /// 工程格式文件
        /// </summary>
        public static string SHM = ".shm";

        /// <summary>
        /// 组态格式文件
        /// </summary>
        public static  string SHJ = ".shj";

        /// <summary>
        /// 实时记录数据存储格式
        /// </summary>
        public static string HDA = ".HDA";
        /// <summary>
        /// 历史记录数据存储格式
        /// </summary>
        public static string HIS = ".HIS";

        /// <summary>
        /// 历史数据观看文件格式
        /// </summary>
        public static string HDGF = ".HDGF";



        /// <summary>
        /// 所有工程格式文件
        /// </summary>
        public static string SHM_ALL = "*.shm";

        /// <summary>
        /// 所有组态格式文件
        /// </summary>
        public static string SHJ_ALL = "*.shj";

        /// <summary>
        /// 所有实时记录数据存储格式
        /// </summary>
        public static string HDA_ALL = "*.HDA";


        /// <summary>
        /// 所有历史记录数据存储格式
        /// </summary>
        public static string HIS_ALL = "*.HIS";

        /// <summary>
        /// Zip压缩工程文件格式
        /// </summary>
        public static string SHM_ZIP = ".shmzip";
    }
}
