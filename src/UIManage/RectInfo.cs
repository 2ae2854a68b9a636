using Model.DB.MeterCfg;
using VACDLL2._0;

namespace UIManage
{
    /// <summary>
    /// 通道信息：一个通道的组态（MeDataCfgDtl 一行）加上界面选择与真空度换算状态
    /// </summary>
    /// <remarks>
    /// Derives from the channel model so that the views can hand it to the Bll/Dal methods and
    /// cast it back with (ModMeDataCfgDtl)x. The extra members live only in memory; none of them
    /// is a column of MeDataCfgDtl except through VacPath/IsShowVAC, which FrmZkSet writes with
    /// BllMeDataCfgDtl.UpdateVacId.
    /// </remarks>
    public class RectInfo : ModMeDataCfgDtl
    {
        /// <summary>
        /// Number of points of an old-style VAC text table, read by VAC.CalOldVac at indexes 0
        /// to 250.
        /// </summary>
        private const int OLD_VAC_POINTS = 251;

        private int _index;
        /// <summary>
        /// 通道在所属文件通道列表中的位置（从0开始），由 SingleRectManage.rAddMangeInfo 设置
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        private bool _checked;
        /// <summary>
        /// 是否选中显示（曲线、通道信息列表的勾选）
        /// </summary>
        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }

        private bool _vacChecked;
        /// <summary>
        /// 是否按真空度表换算显示值（MeDataCfgDtl.IsShowVAC）
        /// </summary>
        public bool VACChecked
        {
            get { return _vacChecked; }
            set { _vacChecked = value; }
        }

        private string _zkPath = string.Empty;
        /// <summary>
        /// 真空度文件路径（MeDataCfgDtl.VacPath）
        /// </summary>
        public string ZkPath
        {
            get { return _zkPath; }
            set { _zkPath = value; }
        }

        private VACMod _vacMod;
        /// <summary>
        /// 由 ZkPath 的 Excel 文件解析出的真空度换算模型；null 表示没有可用的换算
        /// </summary>
        public VACMod VacMod
        {
            get { return _vacMod; }
            set { _vacMod = value; }
        }

        private double[] _zkValue = new double[OLD_VAC_POINTS];
        /// <summary>
        /// 老设备真空度文本表的值，按行号存放（FrmZkSet.VAC1 填写）
        /// </summary>
        public double[] ZKvalue
        {
            get { return _zkValue; }
            set { _zkValue = value; }
        }
    }
}
