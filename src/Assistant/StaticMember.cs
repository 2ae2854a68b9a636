namespace Assistant
{
    /// <summary>
    /// 相关的实体
    /// </summary>
    public class StaticMember
    {
        /// <summary>
        /// 智能仪表上传数据时与
        /// break相当于这个非常小的数，这样displaymeasured算出来的结果才会被丢点
        /// </summary>
        public static double BREAK = -999999.9;
        /// <summary>
        /// 程序定义一个暂不计算的数值
        /// </summary>
        public static double NOSin = -4.6;
    }
}
