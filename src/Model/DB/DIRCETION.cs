namespace Model.DB
{
    /// <summary>
    /// 通道现在的报警状态
    /// </summary>
    public class DIRCETION
    {
        /// <summary>
        /// 平值
        /// </summary>
        public static int CALM = 0;
        /// <summary>
        /// 上行状态
        /// </summary>
        public static int RISE = 1;
        /// <summary>
        /// 下行状态
        /// </summary>
        public static int DROP = 2;
    }
}
