/*
 * Adds only two constructors to the base DalMeteReadInfo, forwarding an ESqlConnType or using the
 * parameterless base.
 */
using Dal.Base;
using Dal.Base.MeterCfg;

namespace Dal.MeterCfg
{
    public class DalMeteReadInfo : Dal.Base.MeterCfg.DalMeteReadInfo
    {
        public DalMeteReadInfo(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalMeteReadInfo()
            : base()
        {
        }
    }
}
