
/*
 * Declares only a constructor, so everything comes from its base class.
 */
namespace Bll.HisCfg
{
    public class BllFileGetType : Bll.Base.HisCfg.BllFileGetType
    {
        public BllFileGetType()
        {
        }
    }
}
