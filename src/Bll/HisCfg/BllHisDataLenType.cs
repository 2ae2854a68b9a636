
/*
 * Has no members beyond a constructor and relies fully on its base class.
 */
namespace Bll.HisCfg
{
    public class BllHisDataLenType : Bll.Base.HisCfg.BllHisDataLenType
    {
        public BllHisDataLenType()
        {
        }
    }
}
