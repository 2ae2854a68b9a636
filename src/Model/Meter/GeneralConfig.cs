#region 命名空间
using Assistant;
#endregion
namespace Model.Meter
{
    /// <summary>
    /// Plain fields with no checks, so values are stored as given; numbers default to 0 and strings
    /// to null.
    /// </summary>
    public class GeneralConfig
    {
        #region 通用配置区
        /// <summary>
        /// 通讯端口，以太网类型
        /// </summary>
        public string IP;
        /// <summary>
        /// 仪表描述
        /// </summary>
        public string meterDesc;
        /// <summary>
        /// 仪表ID
        /// </summary>
        public string configID;
        /// <summary>
        /// 仪表通讯类型
        /// </summary>
        public string commType;
        /// <summary>
        /// 端口波特率
        /// </summary>
        public int baudrate;
        /// <summary>
        /// 并机处理
        /// </summary>
        public string bjDeal;
        /// <summary>
        /// 记录间隔
        /// </summary>
        public float recordInterval;
        /// <summary>
        /// 对时间隔
        /// </summary>
        public double alarmTime;
        /// <summary>
        /// 控制周期
        /// </summary>
        public double ctrlCycle;
        /// <summary>
        /// 记录周期
        /// </summary>
        public double recordCycle;
        /// <summary>
        /// 屏保开始时间
        /// </summary>
        public double screenProStartTime;
        /// <summary>
        /// 屏保结束方式
        /// </summary>
        public int screenProEndReason;
        /// <summary>
        /// 屏保开关
        /// </summary>
        public int screenProStart;
        #endregion
    }//GeneralConfig
}
