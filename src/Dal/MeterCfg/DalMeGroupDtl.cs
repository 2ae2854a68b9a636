/*
 * Only exposes the base DalMeGroupDtl constructors; every query comes from the base class.
 */
using Dal.Base;

namespace Dal.MeterCfg
{
    public class DalMeGroupDtl : Base.MeterCfg.DalMeGroupDtl
    {
        public DalMeGroupDtl(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }
        public DalMeGroupDtl()
        {
        }
    }
}
