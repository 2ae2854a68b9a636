/*
 * Inherits from the Meter base namespace rather than MeterCfg, and adds only a constructor.
 */
using Bll.Base.Meter;
using Dal.Base.Meter;
using Model.DB.Meter;

namespace Bll.MeterCfg
{
    public class BllMeGroupDataMain:Bll.Base.Meter.BllMeGroupDataMain
    {
        public BllMeGroupDataMain()
        {
        }
    }
}
