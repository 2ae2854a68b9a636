/*
 * Only exposes the base DalViewModMeterInfo constructors; all data access is inherited.
 */
using Dal.Base;

namespace Dal.MeterCfg
{
    public class DalViewModMeterInfo:Dal.Base.MeterCfg.DalViewModMeterInfo
    {
        public DalViewModMeterInfo(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }
        public DalViewModMeterInfo()
        {
        }
    }
}
