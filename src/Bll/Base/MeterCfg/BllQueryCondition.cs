/*
 * Abstract business-layer class for ModQueryCondition records: a list query, delete, add and
 * fetch, each forwarding its arguments unchanged to a data-layer object held in a field. The
 * static Instance() creates a new Bll.MeterCfg.BllQueryCondition on every call.
 */
using System;
using System.Data;
using Dal.Base.MeterCfg;
using Dal.MeterCfg;
using Model.DB.MeterCfg;
using Assistant;


namespace Bll.Base.MeterCfg
{
    public abstract class BllQueryCondition : BaseBll
    {
        /// <summary>
        /// Initialized from DalQueryCondition.Instance() before any constructor body runs; readonly
        /// afterwards.
        /// </summary>
        protected readonly DalQuerycondition dal = DalQueryCondition.Instance();

        /// <summary>
        /// Empty; the dal field initializer is the only setup.
        /// </summary>
        public BllQueryCondition()
        {
        }

        /// <summary>
        /// 获得某一数据集
        /// </summary>
        /// <param name="sqlConn">sql连接</param>
        /// <param name="top">Top</param>
        /// <param name="col">列</param>
        /// <param name="where">条件</param>
        /// <param name="orderby">排序</param>
        public DataTable GetSelectList(String sqlConn, Int32 top, String col, String where, String orderby)
        {
            // Non-virtual, so derived classes cannot override this forwarding.
            return dal.GetSelectList(sqlConn, top, col, where, orderby);
        }

        /// <summary>
        /// Every call returns a new object, not a shared one.
        /// </summary>
        public static Bll.MeterCfg.BllQueryCondition Instance()
        {
            return new Bll.MeterCfg.BllQueryCondition();
        }

        public virtual Boolean Delete(String sqlConn, Int32 id)
        {
            return dal.Delete(sqlConn,id);
        }
        /// <summary>
        /// Returns the data layer's Int32 unchanged; there is no AddNoReturn or Update here.
        /// </summary>
        public virtual Int32 Add(String sqlConn, ModQueryCondition model)
        {
            return dal.Add(sqlConn,model);
        }

        /// <summary>
        /// No null check; callers get whatever the data layer returns for the id.
        /// </summary>
        public virtual ModQueryCondition GetModel(String sqlConn, Int32 id)
        {
            return dal.GetModel(sqlConn,id);
        }
    }
}
