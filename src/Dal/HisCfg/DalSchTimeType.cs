/*
 * Adds only two constructors to the base DalSchTimeType, forwarding an ESqlConnType or using the
 * parameterless base.
 */
using Dal.Base;
using Dal.Base.HisCfg;

namespace Dal.HisCfg
{
    public class DalSchTimeType : Dal.Base.HisCfg.DalSchTimeType
    {
        public DalSchTimeType(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalSchTimeType()
            : base()
        {
        }
    }
}
