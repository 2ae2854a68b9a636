namespace Dal.Base
{
    /// <summary>
    /// 指定连接字符串的类型
    /// </summary>
    public enum DB
    {
        /// <summary>
        /// 采用读数据库配置文件
        /// </summary>
        Read,
        /// <summary>
        /// 采用读和写数据库配置文件
        /// </summary>
        ReadAndWrite,
    }
    /// <summary>
    /// 连接session会话的类型
    /// </summary>
    public enum ESqlConnType
    {
        /// <summary>
        /// 数据基类配置数据库
        /// </summary>
        HisCfg = 0,
        /// <summary>
        /// 电表配置数据库
        /// </summary>
        MeterCfg = 1,
        /// <summary>
        /// 系统配置数据库
        /// </summary>
        ProjectCfg = 2,
    }

}
