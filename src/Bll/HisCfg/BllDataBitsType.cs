
/*
 * Has no members beyond a constructor and relies fully on its base class.
 */
namespace Bll.HisCfg
{
    public class BllDataBitsType : Bll.Base.HisCfg.BllDataBitsType
    {
        public BllDataBitsType()
        {
        }
    }
}
