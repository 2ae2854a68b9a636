/*
 * Has no members beyond a constructor and relies fully on its base class.
 */
using Model.DB.MeterCfg;
using Dal.Base.MeterCfg;

namespace Bll.MeterCfg
{
    public class BllMeteReadInfo : Bll.Base.MeterCfg.BllMeteReadInfo
    {
        public BllMeteReadInfo()
        {
        }
    }
}
