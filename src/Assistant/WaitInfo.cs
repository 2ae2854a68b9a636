namespace Assistant
{
    /// <summary>
    /// 等待信息
    /// </summary>
    public class WaitInfo
    {
        /// <summary>
        /// 正在备份仪表组
        /// </summary>
        public static string WAIT_BAK = "正在备份仪表组，请稍后...";
        /// <summary>
        /// 正在恢复仪表组
        /// </summary>
        public static string WAIT_REC = "正在恢复仪表组，请稍后...";
    }
}
