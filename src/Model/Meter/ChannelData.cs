#region 命名空间
using System;
using Model.DB.MeterCfg;
#endregion

namespace Model.Meter // 设备实体类
{
    /// <summary>
    /// 模拟通道数据
    /// </summary>
    public class ChannelData // 模拟通道信息
   {
        /// <summary>
        /// Only the state flag and the string unit start with values here; the numeric fields begin
        /// at zero until a reading fills them.
        /// </summary>
        public Int32 Chl; //通道号
        public bool ChlState = false;  //模拟通道状态是否有效
        public float value; //该通道采样值
        public float HighLimit; //高限值
        public float LowLimit; //低限值
        public string Unit = string.Empty; //单位
        public float valuePercent; //百分数
        public int DecimalPoint; //小数点
    }//ChannelData

}//Model.Meter
