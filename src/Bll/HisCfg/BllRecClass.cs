
/*
 * Declares only a constructor, so everything comes from its base class.
 */
namespace Bll.HisCfg
{
    public class BllRecClass : Bll.Base.HisCfg.BllRecClass
    {
        public BllRecClass()
        {
        }
    }
}
