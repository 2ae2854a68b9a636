/*
 * Wraps the base DalYAxisUnit with two constructors forwarding the connection type or using the
 * default.
 */
using Dal.Base;
using Dal.Base.HisCfg;

namespace Dal.HisCfg
{
    public class DalYAxisUnit : Dal.Base.HisCfg.DalYAxisUnit
    {
        public DalYAxisUnit(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalYAxisUnit()
            : base()
        {
        }
    }
}
