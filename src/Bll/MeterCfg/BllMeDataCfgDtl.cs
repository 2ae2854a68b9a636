/*
 * Offers a shared instance and forwards updates, a delete and a count to the data-access object.
 * BllPubOperate.getTblByViewMeDataMain calls GetCfgNumber on this shared instance before running
 * its own query.
 */
using Model.DB.MeterCfg;
using Dal.Base.MeterCfg;

namespace Bll.MeterCfg
{
    public class BllMeDataCfgDtl : Bll.Base.MeterCfg.BllMeDataCfgDtl
    {
        private static BllMeDataCfgDtl bllMeDataCfgDtl;

        public BllMeDataCfgDtl()
        {
        }
        public static BllMeDataCfgDtl Instance()
        {
            if (bllMeDataCfgDtl == null)
            {
                bllMeDataCfgDtl = new BllMeDataCfgDtl();
            }
            return bllMeDataCfgDtl;
        }
        public bool UpdateFileName(string sqlConn, int id, int meDataId, string UserDef)
        {
            // The id is passed before meDataId here, which is the reverse of
            // BllMeDataMain.UpdateFileName.
            return dal.UpdateFileName(sqlConn, id, meDataId, UserDef);
        }

        public int GetCfgNumber(ViewMeDataMain viewMod)
        {
            // The cast to DalMeDataCfgDtl throws InvalidCastException if dal holds any other type.
            return ((DalMeDataCfgDtl)dal).GetCfgNumber(viewMod);
        }
        public bool UpdateVacId(string sqlcon, int id, int meDataId, int vacID, string vacpath, bool isShowVac)
        {
            return dal.UpdateVacId(sqlcon, id, meDataId, vacID, vacpath, isShowVac);
        }
        public bool DeleteByMeDataCfgId(string sqlConn, int meDataCfgId)
        {
            return dal.DeleteByMeDataCfgId(sqlConn, meDataCfgId);
        }
    }
}
