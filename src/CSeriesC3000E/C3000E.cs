using Device;
using Model.Meter;

namespace CSeriesC3000E
{
    /// <summary>
    /// C3000E 系列(AR3000、SR3000 等)：与 R7000 相同的命令(08 配置、62/24 通道配置、10 实时、64/06 历史)
    /// </summary>
    public class C3000E : CSeriesR7.R7000
    {
        public C3000E(DeviceInfo info)
            : base(info)
        {
        }
    }
}
