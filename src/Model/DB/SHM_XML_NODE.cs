namespace Model.DB
{
    /// <summary>
    /// SHM文件节点
    /// </summary>
    public class SHM_XML_NODE
    {
        /// <summary>
        /// 配置文件节点
        /// </summary>
        public static string CONFIG = "Config";
        /// <summary>
        /// 工程创建时间节点
        /// </summary>
        public static string CREATE_TIME = "CreatTime";
        /// <summary>
        /// 工程修改节点
        /// </summary>
        public static string MODIFY_TIME = "ModifyTime";
        /// <summary>
        /// 工程加密的KEY节点
        /// </summary>
        public static string SHM_KEY = "ShmKey";
        /// <summary>
        /// 工程文件的路径节点
        /// </summary>
        public static string FILE_PATH = "FilePath";
        /// <summary>
        /// 工程的名称节点
        /// </summary>
        public static string PRO_NAME = "ProName";
    }
}
