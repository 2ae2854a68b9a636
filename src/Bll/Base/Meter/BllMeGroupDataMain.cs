/*
 * Forwards group-data operations to a DalMeGroupDataMain object and adds no checks of its own.
 * Each public method passes the connection string and its other arguments to the dal method of the
 * same name and returns that result unchanged. The dal is set by a field initializer, so it is
 * ready before any constructor body or method runs. Instance builds a new
 * Bll.MeterCfg.BllMeGroupDataMain on every call, so callers never share an object through it.
 */
using System.Data;
using Dal.MeterCfg;
namespace Bll.Base.Meter
{
    #region Add Update Delete
    /// <summary>
    /// BllMeGroupDataMain分类汇总
    /// </summary>
    public abstract class BllMeGroupDataMain : BaseBll
    {
        /// <summary>
        /// Protected and readonly, so derived classes can use this dal but cannot replace it once
        /// the object is built.
        /// </summary>
        protected readonly DalMeGroupDataMain dal = DalMeGroupDataMain.Instance();
        public BllMeGroupDataMain()
        {
        }
        public static Bll.MeterCfg.BllMeGroupDataMain Instance()
        {
            return new Bll.MeterCfg.BllMeGroupDataMain();
        }
        /// <summary>
        /// 调用dal查询列表方法
        /// </summary>       
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            // Non-virtual, so derived classes cannot override it; top, col, where and orderby
            // reach the dal exactly as given.
            return dal.GetSelectList(sqlConn, top, col, where, orderby);
        }
        #region Add Delete

        /// <summary>     
        /// 调用dal添加方法
        /// </summary>       
        public virtual bool Add(string sqlConn, Model.DB.Meter.ModMeGroupDataMain model)
        {

            return dal.Add(sqlConn, model);
        }

        /// <summary>
        /// 调用dal删除方法
        /// </summary>		        
        public virtual bool Delete(string sqlConn, int id)
        {

            return dal.Delete(sqlConn, id);
        }

        /// <summary>
        /// 获取组ID最大值
        /// </summary>		        
        public virtual int GetMaxID(string sqlConn)
        {
            return dal.GetMaxID(sqlConn);
        }
        #endregion Add Delete


    }
    #endregion Add Update Delete
}
