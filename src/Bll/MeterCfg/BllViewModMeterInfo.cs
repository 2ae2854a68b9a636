/*
 * Declares only a constructor, so everything comes from its base class.
 */
using Model.DB.MeterCfg;
using Dal.Base.MeterCfg;

namespace Bll.MeterCfg
{
    public  class BllViewModMeterInfo:Bll.Base.MeterCfg.BllViewModMeterInfo
    {
        public BllViewModMeterInfo()
        {
        }
    }
}
