
/*
 * Has no members beyond a constructor and relies fully on its base class.
 */
namespace Bll.HisCfg
{
    public class BllCodeFormType : Bll.Base.HisCfg.BllCodeFormType
    {
        public BllCodeFormType()
        {
        }
    }
}
