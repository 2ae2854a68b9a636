/*
 * Adds a shared instance and two forwarded queries to the inherited base class: the highest id,
 * and a name looked up by id.
 */
using Model.DB.MeterCfg;
using Dal.Base.MeterCfg;

namespace Bll.MeterCfg
{
    public  class BllMeDBInfo:Bll.Base.MeterCfg.BllMeDBInfo
    {
        private static BllMeDBInfo bllMeDBInfo;

        public BllMeDBInfo()
        {
        }
        /// <summary>
        /// The instance lives in a static field and is built on the first call.
        /// </summary>
        public static BllMeDBInfo Instance()
        {
            if (bllMeDBInfo == null)
            {
                bllMeDBInfo = new BllMeDBInfo();
            }
            return bllMeDBInfo;
        }
        public int GetMaxID(string sqlConn)
        {
            return dal.GetMaxID(sqlConn);
        }
        public string GetDbNameByID(string sqlcon, int Id)
        {
            return dal.GetDbNameByID(sqlcon, Id);
        }
    }
}
