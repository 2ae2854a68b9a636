
/*
 * Declares only a public constructor, so every behaviour comes from the base class.
 */
namespace Bll.HisCfg
{
    public class BllDataFormType : Bll.Base.HisCfg.BllDataFormType
    {
        public BllDataFormType()
        {
        }
    }
}
