/*
 * Only exposes the base DalMeGroupMain constructors; every query comes from the base class.
 */
using Dal.Base;

namespace Dal.MeterCfg
{
    public class DalMeGroupMain : Dal.Base.MeterCfg.DalMeGroupMain
    {
        public DalMeGroupMain(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }
        public DalMeGroupMain()
        {
        }

    }
}
