/*
 * Business-layer class that only holds a data-layer object and declares no methods of its own.
 */
using Dal.Base.MeterCfg;
using Model.DB.MeterCfg;
using Assistant;
using Model.DB.HisCfg;


namespace Bll.Base.MeterCfg
{
    public class BllPubOperate : BaseBll
    {
        protected readonly Dal.MeterCfg.DalPubOperate dal = Dal.Base.MeterCfg.DalPubOperate.Instance();

    }
}
