namespace Assistant
{
    /// <summary>
    /// 表示默认的实时曲线的参数
    /// </summary>
    public class DEF_MULCURVE_PARA_SETTING
    {
        /// <summary>
        /// 网格颜色
        /// </summary>
        public static int GRID_COLOR = -16744448;
        /// <summary>
        /// 背景颜色
        /// </summary>
        public static int BACK_COLOR = -16777216;
        /// <summary>
        /// 纵轴格网线分割
        /// </summary>
        public static int YGRID = 10;
        /// <summary>
        /// 横轴格网线分割
        /// </summary>
        public static int XGRID = 3;
        /// <summary>
        /// 是否显示网格
        /// </summary>
        public static int SHOWGRID = 0;
        /// <summary>
        /// 最大值
        /// </summary>
        public static double YMax = 100;
        /// <summary>
        /// 最小值
        /// </summary>
        public static double YMin = 0;
    }
}
