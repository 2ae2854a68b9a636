using Assistant;
using Model.DB.ProjectCfg;

namespace Dal.Base.MeterCfg
{
    /// <summary>
    /// 计量设备配置库基Dal
    /// </summary>
    public class MeterCfgBase : BaseDal
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MeterCfgBase() : base(ESqlConnType.MeterCfg) { }

        /// <summary>
        /// 构造函数-连接类型
        /// </summary>
        /// <param name="eSqlConnType"></param>
        public MeterCfgBase(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {

        }
    }
}
