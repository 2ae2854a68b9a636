
/*
 * Declares only a public constructor, so every behaviour comes from the base class.
 */
namespace Bll.HisCfg
{
    public class BllLanguage : Bll.Base.HisCfg.BllLanguage
    {
        public BllLanguage()
        {
        }
    }
}
