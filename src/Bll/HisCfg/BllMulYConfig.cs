/*
 * Adds only a shared instance to the inherited base class. The first call to Instance creates the
 * object, and later calls return the same one.
 */
using Model.DB.HisCfg;
using Bll.Base.HisCfg;
using Dal.Base.HisCfg;

namespace Bll.HisCfg
{
    public class BllMulYConfig : Bll.Base.HisCfg.BllMulYConfig
    {
        private static BllMulYConfig bllMulYConfig;

        public BllMulYConfig()
        { }

        public static BllMulYConfig Instance()
        {
            if (bllMulYConfig == null)
            {
                bllMulYConfig = new BllMulYConfig();
            }
            return bllMulYConfig;
        }
    }


}
