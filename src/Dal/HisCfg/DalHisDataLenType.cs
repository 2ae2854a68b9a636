/*
 * Subclasses the base DalHisDataLenType with only two constructors, forwarding an ESqlConnType or
 * calling the parameterless base.
 */
using System.Data.OleDb;
using Dal.Base;
using Dal.Base.HisCfg;

namespace Dal.HisCfg
{
    public class DalHisDataLenType : Dal.Base.HisCfg.DalHisDataLenType
    {
        public DalHisDataLenType(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalHisDataLenType()
            : base()
        {
        }


    }
}
