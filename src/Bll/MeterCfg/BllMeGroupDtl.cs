
/*
 * Has no members beyond a constructor and relies fully on its base class.
 */
namespace Bll.MeterCfg
{
    public  class BllMeGroupDtl:Bll.Base.MeterCfg.BllMeGroupDtl
    {
        public BllMeGroupDtl()
        {
        }
    }
}
