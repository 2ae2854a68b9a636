namespace Assistant
{
    /// <summary>
    /// 自定义枚举
    /// </summary>
    public class HDAANDHIS
    {
        /// <summary>
        /// 成功
        /// </summary>
        public static string suc = "转存成功";
        /// <summary>
        /// 取消
        /// </summary>
        public static string cancel = "取消转存";
    }
}
