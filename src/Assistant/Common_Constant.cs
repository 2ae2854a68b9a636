namespace Assistant
{
    /// <summary>
    /// 文件格式
    /// </summary>
    public class FileTypes
    {
        /// <summary>
        /// hda文件
        /// </summary>
        public static string HDA_FILE = ".HDA";
        /// <summary>
        /// his文件
        /// </summary>
        public static string HIS_FILE = ".HIS";
        /// <summary>
        /// SHM
        /// </summary>
        public static string SHM_FILE = ".shm";
        /// <summary>
        /// SHJ
        /// </summary>
        public static string SHJ_FILE = ".shj";
    }
    /// <summary>
    /// 仪表转存时文件头类型
    /// </summary>
    public class HDA_HEAD_EXT_TYPE
    {
        /// <summary>
        /// 常规通道
        /// </summary>
        public static int NOT_EXT = 0;
        /// <summary>
        /// 扩展通道
        /// </summary>
        public static int IS_EXT = 1;
    }
}
