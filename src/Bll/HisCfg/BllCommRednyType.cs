
/*
 * Declares only a constructor, so everything comes from its base class.
 */
namespace Bll.HisCfg
{
    public class BllCommRednyType:Bll.Base.HisCfg.BllCommRednyType
    {
        public BllCommRednyType()
        {
        }
    }
}
