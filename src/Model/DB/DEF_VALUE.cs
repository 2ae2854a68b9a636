namespace Model.DB
{
    /// <summary>
    /// Fixed default values shared across the application.
    /// </summary>
    public class DEF_VALUE
    {
        /// <summary>
        /// 不统计的值
        /// </summary>
        public static float BREAK_AREA = -999999.9f;

        /// <summary>
        /// 历史曲线显示最大通道个数
        /// </summary>
        public static int MAX_CURVE_COUNT = 16;
    }
}
