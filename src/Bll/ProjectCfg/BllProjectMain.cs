/*
 * Offers a shared instance that forwards operations on project records to the inherited
 * data-access object. It covers existence checks, counts and id lookups by key and path, adding,
 * deleting by key, listing, reading a first model, and updating state by id.
 */
using System.Collections.Generic;
using Model.DB.ProjectCfg;

using Dal.Base;
using Dal.Base.ProjectCfg;
using Dal.Base.MeterCfg;
using Bll.Base;




namespace Bll.ProjectCfg
{
    public class BllProjectMain : Bll.Base.ProjectCfg.BllProjectMain
    {
        private static BllProjectMain bllProjectMain;

        public BllProjectMain()
        {
        }
        public static BllProjectMain Instance()
        {
            if (bllProjectMain == null)
            {
                bllProjectMain = new BllProjectMain();
            }
            return bllProjectMain;
        }

        public bool BoolisExitDef(string sqlConn)
        {
            return dal.BoolisExitDef(sqlConn);
        }

        public int getCountByShmKeyAndShmPath(string sqlConn, string shmKey, string shmPath)
        {
            return dal.getCountByShmKeyAndShmPath(sqlConn, shmKey, shmPath);
        }
        public bool IsExsitRecord(string sqlConn,string id)
        {
            // Takes the id as a string, unlike BllReadHis.IsExsitRecord, which takes an int.
            return dal.IsExsitRecord(sqlConn,id);
        }
        public int AddProMainInfo(string sqlConn, ModProjectMain model)
        {
            return dal.AddProMainInfo(sqlConn, model);
        }
        /// <summary>
        /// 通过名称 删除记录
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="shmKey"></param>
        /// <returns></returns>
        public bool DeleteByShmKey(string sqlConn, string shmKey)
        {
            return dal.DeleteByShmKey(sqlConn, shmKey);
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <returns></returns>
        public List<ModProjectMain> getListByStateBigThanNotEnable(string sqlConn)
        {
            return dal.getListByStateBigThanNotEnable(sqlConn);
        }
        public bool GetTop1Model(string sqlConn, ref ModProjectMain model)
        {
            // The model is passed by ref, so after the call the caller holds whatever object the
            // data layer left in it.
            return dal.GetTop1Model(sqlConn, ref model);
        }
        /// <summary>
        /// 根据名称查找记录
        /// 一般情况下 返回一条 可能存在多条情况
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="shmKey"></param>
        /// <returns></returns>
        public int GetProId(string sqlConn, string shmKey, string shmPath)
        {
            // When several records match, the data layer decides which id comes back.
            return dal.GetProId(sqlConn, shmKey, shmPath);
        }
        public int GetMaxId(string sqlConn)
        {
            return dal.GetMaxId(sqlConn);
        }
        /// <summary>
        /// 更新 状态
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="id"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool UpdateStateById(string sqlConn, int id, int state)
        {
            // The state is forwarded as a plain int, with no check here.
            return dal.UpdateStateById(sqlConn, id, state);
        }
    }
}
