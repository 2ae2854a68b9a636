/*
 * Extends the base DalMulYConfig with nothing but two constructors, one forwarding an
 * ESqlConnType, one using the parameterless base.
 */
using System.Data.OleDb;
using Dal.Base;
using Dal.Base.HisCfg;

namespace Dal.HisCfg
{
    public class DalMulYConfig : Dal.Base.HisCfg.DalMulYConfig
    {
        public DalMulYConfig(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalMulYConfig()
            : base()
        {
        }
    }
}
