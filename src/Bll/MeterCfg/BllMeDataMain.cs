/*
 * Offers a shared instance plus methods that forward connection strings, ids, states, filters and
 * date ranges to the inherited data-access object and return DataTables, bools or ids. GetDbInfo
 * is the exception: it skips dal and queries the shared DalMeDBInfo instance directly, filtering
 * on the given id. The two UpdateFileName overloads and the two updateEndTime overloads differ
 * only in which arguments they send on.
 */
using System;
using Model.DB.MeterCfg;
using Dal.Base.MeterCfg;
using System.Data;

namespace Bll.MeterCfg
{
    public class BllMeDataMain : Bll.Base.MeterCfg.BllMeDataMain
    {
        private static BllMeDataMain bllMeDataMain;

        public BllMeDataMain()
        {
        }
        public static BllMeDataMain Instance()
        {
            if (bllMeDataMain == null)
            {
                bllMeDataMain = new BllMeDataMain();
            }
            return bllMeDataMain;
        }
        public int GetMaxID(string sqlConn)
        {
            return dal.GetMaxID(sqlConn);
        }
        /// <summary>
        /// 查找记录名 是否重复
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public bool isFileNameExist(string sqlConn, string FileName)
        {
            return dal.isFileNameExist(sqlConn, FileName);
        }

        public bool GetViewMeDataMainById(string sqlConn, ViewMeDataMain meDataMain)
        {
            return dal.GetViewMeDataMainById(sqlConn, meDataMain);
        }

        /// <summary>
        /// 获取恢复数据
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="state"></param>
        /// <param name="FileType"></param>
        /// <returns></returns>
        public DataTable GetReCoveryData(string sqlConn, int state, int FileType)
        {
            // Both state and FileType are passed as plain integers, and the data layer decides
            // what they mean.
            return dal.GetReCoveryData(sqlConn, state, FileType);
        }

        /// <summary>
        /// 获取DbInfo连接信息
        /// </summary>
        /// <param name="sqlcon"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual DataTable GetDbInfo(string sqlcon, int id)
        {
            // The filter is built by concatenation, so id 7 gives the where text Id=7. The other
            // arguments are fixed literals. The cast throws InvalidCastException if Instance
            // returns any other type.
            return ((DalMeDBInfo)DalMeDBInfo.Instance()).GetSelectList(sqlcon, 0, "", "Id=" + id, "");
        }

        public bool UpdateFileName(string sqlConn, int meDataId, int id, string UserDef)
        {
            // The argument order is meDataId before id, the reverse of
            // BllMeDataCfgDtl.UpdateFileName. Both are forwarded in the order received.
            return dal.UpdateFileName(sqlConn, meDataId, id, UserDef);
        }
        public bool UpdateFileName(string sqlConn, int Id, string FileName)
        {
            return dal.UpdateFileName(sqlConn, Id, FileName);
        }

        /// <summary>
        /// 数据恢复 -- 获取恢复的表
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetHaveDelTable(string sqlConn, string where)
        {
            // The where text is passed unchanged to the data layer.
            return dal.GetHaveDelTable(sqlConn, where);
        }

        public bool updateEndTime(string sqlConn, int Id, int AMState)
        {
            // This overload sends no time value, while the next overload also passes the caller's
            // DateTime.
            return dal.updateEndTime(sqlConn, Id, AMState);
        }

        public bool updateEndTime(string sqlConn, int Id, DateTime DateTime, int AMState)
        {
            return dal.updateEndTime(sqlConn, Id, DateTime, AMState);
        }
        /// <summary>
        /// 查找MeDtaMain状态
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataTable GetTblByState(string sqlConn, int state)
        {
            return dal.GetTblByState(sqlConn, state);
        }

        public DataTable GetTblByDateAndState(string sqlConn, int state, DateTime beginTime, DateTime endTime, string condition)
        {
            // The condition text is forwarded together with the state and both bounds of the date
            // range. Nothing here checks that beginTime comes before endTime.
            return dal.GetTblByDateAndState(sqlConn, state, beginTime, endTime, condition);
        }
        public DataTable GetFileCfg(string sqlConn,
            int MeDataCfgId, int ReadCfgNum)
        {
            return dal.GetFileCfg(sqlConn, MeDataCfgId, ReadCfgNum);
        }
        /// <summary>
        /// GetGroupInfo
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetGroupInfo(string sqlConn, string where)
        {
            return dal.GetGroupInfo(sqlConn,where);
        }

        public DataTable GetRecordName(string sqlConn)
        {
            // Only the connection string is sent, so the rows returned are decided entirely by the
            // data layer.
            return dal.GetRecordName(sqlConn);
        }
    }
}
