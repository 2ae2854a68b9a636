/*
 * Wraps the base DalRecClass with two constructors that forward the connection type or use the
 * default base.
 */
using Dal.Base;
using Dal.Base.HisCfg;

namespace Dal.HisCfg
{
    public class DalRecClass : Dal.Base.HisCfg.DalRecClass
    {
        public DalRecClass(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalRecClass()
            : base()
        {
        }
    }
}
