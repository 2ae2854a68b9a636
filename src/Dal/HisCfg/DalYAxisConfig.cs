/*
 * Adds only constructors to the base DalYAxisConfig, forwarding an ESqlConnType or calling the
 * parameterless base.
 */
using Dal.Base;
using Dal.Base.HisCfg;

namespace Dal.HisCfg
{
    public class DalYAxisConfig : Dal.Base.HisCfg.DalYAxisConfig
    {
        public DalYAxisConfig(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalYAxisConfig()
            : base()
        {
        }
    }
}
