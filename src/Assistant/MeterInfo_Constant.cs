namespace Assistant
{
    /// <summary>
    /// 仪表地址区间
    /// </summary>
    public class METER_ADDR_AREA
    {
        /// <summary>
        /// 最小值
        /// </summary>
        public static int MIN_ADDR = 1;
        /// <summary>
        /// 最大值
        /// </summary>
        public static int MAX_ADDR = 254;
    }
    /// <summary>
    /// 以太网端口区间
    /// </summary>
    public class ETH_PORT_AREA
    {
        /// <summary>
        /// 最小值
        /// </summary>
        public static int MIN_PORT = 0;
        /// <summary>
        /// 最大值
        /// </summary>
        public static int MAX_PORT = 65535;
    }
    /// <summary>
    /// 状态
    /// </summary>
    public class STATE
    {
        /// <summary>
        /// 全选
        /// </summary>
        public static int ALL = -2;
        /// <summary>
        /// 删除
        /// </summary>
        public static int DELETE = -1;
        /// <summary>
        /// 未启用
        /// </summary>
        public static int NOT_ENABLE = 0;
        /// <summary>
        /// 正常启用
        /// </summary>
        public static int ENABLE = 1;
        /// <summary>
        /// 复制
        /// </summary>
        public static int COPY = 2;
        /// <summary>
        /// 转存中
        /// </summary>
        public static int TEMP_PR0 = 4;
        /// <summary>
        /// 归来的仪表
        /// </summary>
        public static int COME_BECK = 3;
        /// <summary>
        /// 默认实时仪表
        /// </summary>
        public static int DEF_PRO = 5;
        /// <summary>
        /// 转存失败
        /// </summary>
        public static int BRAK_PRO = 6;
    }

}
