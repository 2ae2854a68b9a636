namespace Assistant
{
    /// <summary>
    /// 仪表组信息
    /// </summary>
    public class MeterGroup
    {
        /// <summary>
        /// 默认仪表组
        /// </summary>
        public static string DEF_METER_GROUP = "默认仪表组";
    }
}
