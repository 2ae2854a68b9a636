/*
 * Offers a shared instance whose methods each pass a connection string and a main-record id to the
 * inherited data-access object. One method takes a ViewMeDataMain and reports success as a bool.
 * The others return a table name or a detail id, or update an end time together with a state
 * value.
 */
using System;
using Model.DB.MeterCfg;
using Dal.Base.MeterCfg;

namespace Bll.MeterCfg
{
    public class BllMeDataDtl : Bll.Base.MeterCfg.BllMeDataDtl
    {
        private static BllMeDataDtl bllMeDataDtl;
        public BllMeDataDtl()
        {
        }

        public static BllMeDataDtl Instance()
        {
            if (bllMeDataDtl == null)
            {
                bllMeDataDtl = new BllMeDataDtl();
            }
            return bllMeDataDtl;
        }

        public bool GetDBAbsPathAndTblName(string sqlConn, ViewMeDataMain vDataMain, int meDataMainId)
        {
            return dal.GetDBAbsPathAndTblName(sqlConn, vDataMain, meDataMainId);
        }
        /// <summary>
        /// 通过MeDataMainId查询对应表名
        /// </summary>
        /// <param name="sqlcon"></param>
        /// <param name="meDataMainId"></param>
        /// <returns></returns>
        public string GetTbNameByMeDataMainId(string sqlcon, int meDataMainId)
        {
            // Returns the table name exactly as the data layer gives it, with no null or empty
            // check here.
            return dal.GetTbNameByMeDataMainId(sqlcon, meDataMainId);
        }
        /// <summary>
        /// 通过mDataId查询对应明细Id
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="mDataId"></param>
        /// <returns></returns>
        public int GetDataDtlId(string sqlConn, int mDataId)
        {
            // The id comes straight from the data layer, and nothing here checks it.
            return dal.GetDataDtlId(sqlConn, mDataId);
        }
        /// <summary>
        /// 更新最后时间  by  meDataMainId
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="meDataMainId"></param>
        /// <param name="DateTime"></param>
        /// <param name="ADState"></param>
        /// <returns></returns>
        public bool updateEndTimeByMeDataMainId(string sqlConn, int meDataMainId, DateTime DateTime, int ADState)
        {
            // Both the DateTime and the ADState value are passed through unchanged, with no check
            // on either.
            return dal.updateEndTimeByMeDataMainId(sqlConn, meDataMainId, DateTime, ADState);
        }
    }
}
