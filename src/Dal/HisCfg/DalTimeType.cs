/*
 * Wraps the base DalTimeType with constructors that forward the connection type or use the default
 * base.
 */
using Dal.Base;
using Dal.Base.HisCfg;

namespace Dal.HisCfg
{
    public class DalTimeType : Dal.Base.HisCfg.DalTimeType
    {
        public DalTimeType(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalTimeType()
            : base()
        {
        }
    }
}
