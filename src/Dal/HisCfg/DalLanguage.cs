/*
 * Derives from the base DalLanguage, adding only constructors that pass a connection type or
 * nothing to it.
 */
using System.Data.OleDb;
using Dal.Base;
using Dal.Base.HisCfg;

namespace Dal.HisCfg
{
    public class DalLanguage : Dal.Base.HisCfg.DalLanguage
    {
        public DalLanguage(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalLanguage()
            : base()
        {
        }

    }
}
