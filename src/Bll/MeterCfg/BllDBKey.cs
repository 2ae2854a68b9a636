/*
 * Adds only a shared instance over the inherited base class, created on the first Instance call
 * and reused after that.
 */
using Dal.Base.MeterCfg;
using Model.DB.MeterCfg;

namespace Bll.MeterCfg
{
    public class BllDBKey : Bll.Base.MeterCfg.BllDBKey
    {
        private static BllDBKey bllDBKey;

        public BllDBKey()
        {
        }
        public static BllDBKey Instance()
        {
            if (bllDBKey == null)
            {
                bllDBKey = new BllDBKey();
            }
            return bllDBKey;
        }
    }
}
