/*
 * Adds only constructors to the base DalPrintComPortType, forwarding an ESqlConnType or calling
 * the parameterless base.
 */
using Dal.Base;
using Dal.Base.HisCfg;

namespace Dal.HisCfg
{
    public class DalPrintComPortType : Dal.Base.HisCfg.DalPrintComPortType
    {
        public DalPrintComPortType(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalPrintComPortType()
            : base()
        {
        }
    }
}
