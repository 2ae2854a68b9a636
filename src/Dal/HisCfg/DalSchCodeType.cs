/*
 * Adds only two constructors to the base DalSchCodeType, forwarding an ESqlConnType or using the
 * parameterless base.
 */
using Dal.Base;
using Dal.Base.HisCfg;

namespace Dal.HisCfg
{
    public class DalSchCodeType : Dal.Base.HisCfg.DalSchCodeType
    {
        public DalSchCodeType(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalSchCodeType()
            : base()
        {
        }
    }
}
