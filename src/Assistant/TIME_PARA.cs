namespace Assistant
{
    /// <summary>
    /// 与时间参数相关的实体
    /// (采集实时数据的时间间隔)
    /// </summary>
    public class TIME_PARA
    {
        /// <summary>
        /// 步长
        /// 60秒
        /// 60000毫秒
        /// </summary>
        public static int TIME_WALK = 60;
        /// <summary>
        /// 将毫秒转换为秒
        /// </summary>
        public static int MSEC_TO_SEC = 1000;
        /// <summary>
        /// 最大间隔
        /// </summary>
        public static int MAX_INTERVAL = 999999999;
    }
}
