
/*
 * Has no members beyond a constructor and relies fully on its base class.
 */
namespace Bll.HisCfg
{
    public class BllFaceTimeType : Bll.Base.HisCfg.BllFaceTimeType
    {
        public BllFaceTimeType()
        {
        }
    }
}
