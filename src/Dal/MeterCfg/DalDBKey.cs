/*
 * Adds only two constructors to the base DalDBKey, forwarding an ESqlConnType or using the
 * parameterless base.
 */
using System.Data.OleDb;
using Dal.Base;
using Dal.Base.MeterCfg;


namespace Dal.MeterCfg
{
    public class DalDBKey : Dal.Base.MeterCfg.DalDBKey
    {
        public DalDBKey(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalDBKey()
            : base()
        {
        }
    }
}
