/*
 * Declares only a public constructor, so every behaviour comes from the base class.
 */
using Bll.Base.HisCfg;
using Dal.Base.HisCfg;

namespace Bll.HisCfg
{
    public class BllCoInfo : Bll.Base.HisCfg.BllCoInfo
    {
        public BllCoInfo()
        {
        }
    }
}
