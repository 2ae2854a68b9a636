
/*
 * Declares only a public constructor, so every behaviour comes from the base class.
 */
namespace Bll.MeterCfg
{
    public  class BllMeGroupMain:Bll.Base.MeterCfg.BllMeGroupMain
    {
        public BllMeGroupMain()
        {
        }
    }
}
