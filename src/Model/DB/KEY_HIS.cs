namespace Model.DB
{
    /// <summary>
    /// 加密的密匙管理类
    /// </summary>
    public class KEY_HIS
    {
        /// <summary>
        /// 加密解密的密匙
        /// </summary>
        public static  string  ADAPTER_REPLACE="@TTT@";
        /// <summary>
        /// 密匙的随机长度
        /// </summary>
         public  static int  RANDOM_PROJECT_LENGTH = 16;
         /// <summary>
         /// Separate random key lengths for meter configuration files and for meter databases.
         /// </summary>
         public static int RANDOM_METER_LENGTH = 16;
         public static int RANDOM_METER_DB_LENGTH = 50;
         /// <summary>
         /// 工程文件夹下的工程配置库路径(同HIS_DB.PROJECT_CONFIG_PATH)
         /// </summary>
         public static string HIS_PROJECT_CONFIG_PATH = "\\ProjectConfig.mdb";
        
    }
}
