using Device;
using Model.Meter;

namespace CSeriesR5000
{
    /// <summary>
    /// R5000 记录仪：与 S1000 相同的命令(08 配置、22 通道配置、10 实时、16 历史)
    /// </summary>
    public class R5000 : CSeries1000.S1000
    {
        public R5000(DeviceInfo info)
            : base(info)
        {
        }
    }
}
