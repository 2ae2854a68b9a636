/*
 * Offers a shared instance that checks whether a record exists by int id and builds lists of
 * ModReadHis from a connection string and a DataTable through the inherited data-access object.
 */
using System.Collections.Generic;
using System.Data;
using Model.DB.ProjectCfg;

using Dal.Base;
using Dal.Base.ProjectCfg;
using Dal.Base.MeterCfg;
using Bll.Base;

namespace Bll.ProjectCfg
{
    public class BllReadHis : Bll.Base.ProjectCfg.BllReadHis
    {
        private static BllReadHis bllBllReadHis;
        public BllReadHis()
        {
        }
        /// <summary>
        /// Instance builds the object on the first call and returns it on every later call.
        /// </summary>
        public static BllReadHis Instance()
        {
            if (bllBllReadHis == null)
            {
                bllBllReadHis = new BllReadHis();
            }
            return bllBllReadHis;
        }
        /// <summary>
        /// 判断是否存在记录
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsExsitRecord(string sqlConn,int id)
        {
            return dal.IsExsitRecord(sqlConn,id);
        }
        /// <summary>
        /// 历史数据中心 查询 列表
        /// </summary>
        /// <param name="Constrtemp"></param>
        /// <param name="dtRec"></param>
        /// <returns></returns>
        public List<ModReadHis> ListReadInfo(string Constrtemp, DataTable dtRec)
        {
            // The DataTable is handed over as it is, so the list's contents depend on its rows and
            // on the data layer.
            return dal.ListReadInfo(Constrtemp, dtRec);
        }

        public List<ModReadHis> ListReadInfoById(string Constrtemp, DataTable dtRec)
        {
            return dal.ListReadInfo(Constrtemp, dtRec);
        }
    }
}
