/*
 * Adds a shared instance that is created lazily, and forwards a highest-id query for a given
 * connection string to the inherited data-access object.
 */
using Model.DB.MeterCfg;
using Dal.Base.MeterCfg;

namespace Bll.MeterCfg
{
    public class BllMeDataCfgMain : Bll.Base.MeterCfg.BllMeDataCfgMain
    {
        private static BllMeDataCfgMain bllMeDataCfgMain;

        public BllMeDataCfgMain()
        {
        }
        /// <summary>
        /// The first call builds the instance, and later calls reuse it.
        /// </summary>
        public static BllMeDataCfgMain Instance()
        {
            if (bllMeDataCfgMain == null)
            {
                bllMeDataCfgMain = new BllMeDataCfgMain();
            }
            return bllMeDataCfgMain;
        }
        public int GetMaxID(string sqlConn)
        {
            return dal.GetMaxID(sqlConn);
        }
    }
}
