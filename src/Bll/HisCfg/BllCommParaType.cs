
/*
 * Declares only a constructor, so all behaviour is inherited from the base class.
 */
namespace Bll.HisCfg
{
    public class BllCommParaType : Bll.Base.HisCfg.BllCommParaType
    {
        public BllCommParaType()
        {
        }
    }
}
