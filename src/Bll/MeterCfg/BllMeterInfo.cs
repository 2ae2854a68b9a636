using Model.DB.MeterCfg;
using Dal.Base.MeterCfg;

namespace Bll.MeterCfg
{
    /// <summary>
    /// Business wrapper for the meter info records.
    /// </summary>
    public class BllMeterInfo : Bll.Base.MeterCfg.BllMeterInfo
    {
        private static BllMeterInfo bllMeterInfo;
        public BllMeterInfo() { }
        /// <summary>
        /// Returns one shared instance, created on the first call; the public constructor can still
        /// make separate instances.
        /// </summary>
        public static BllMeterInfo Instance()
        {
            if (bllMeterInfo == null)
            {
                bllMeterInfo = new BllMeterInfo();
            }
            return bllMeterInfo;
        }
        /// <summary>
        /// 更新 状态 标志位
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="ChNumber"></param>
        /// <returns></returns>
        public int UpdateMeterInfoSate(string sqlConn, int ChNumber)
        {
            return dal.UpdateMeterInfoSate(sqlConn, ChNumber);
        }
        /// <summary>
        /// 查找模拟量通道数
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="MeterName"></param>
        /// <returns></returns>
        public int GetAINum(string sqlConn, string MeterName)
        {
            return dal.GetAINum(sqlConn, MeterName);
        }

        /// <summary>
        /// 更新表名
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="MeterName"></param>
        /// <returns></returns>
        public int UpDateMeterName(string sqlConn, string MeterName)
        {
            return dal.UpDateMeterName(sqlConn, MeterName);
        }

        /// <summary>
        ///获取最大ID
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <returns></returns>
        public int GetMaxID(string sqlConn)
        {
            return dal.GetMaxID(sqlConn);
        }
        /// <summary>
        /// //获取通讯方式
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="MeterName"></param>
        /// <returns>获取通苏方式 ：1、串口数据  ；2、网络数据 </returns>
        public int GetMeterComType(string sqlConn, string MeterName)
        {
            return dal.GetMeterComType(sqlConn, MeterName);
        }
    }
}
