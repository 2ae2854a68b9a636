/*
 * Only exposes the base DalMeGroupDataMain constructors; all data access is inherited.
 */
using Dal.Base;

namespace Dal.MeterCfg
{
    public class DalMeGroupDataMain : Base.Meter.DalMeGroupDataMain
    {
        public DalMeGroupDataMain(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalMeGroupDataMain()
        {
        }
    }
}
