/*
 * Forwards add, delete, configuration updates and list queries for ModMeGroupDtl records to a
 * DalMeGroupDtl object held in the protected dal field. UpdateCfg is the only update path, and
 * there is no single-row read. Instance returns a new Bll.MeterCfg.BllMeGroupDtl on every call.
 * Results from the dal come back unchanged.
 */
using System.Data;
using Dal.MeterCfg;
namespace Bll.Base.MeterCfg
{
    #region Add Update Delete
    /// <summary>
    /// BllMeGroupDtl 的摘要说明
    /// </summary>
    public abstract class BllMeGroupDtl : BaseBll
    {
        protected readonly DalMeGroupDtl dal = DalMeGroupDtl.Instance();
        public BllMeGroupDtl()
        { }
        /// <summary>
        /// Builds a new object on each call; nothing is cached.
        /// </summary>
        public static Bll.MeterCfg.BllMeGroupDtl Instance()
        {
            return new Bll.MeterCfg.BllMeGroupDtl();
        }
        #region Add Delete

        /// <summary>     
        /// 调用dal添加方法
        /// </summary>       
        public virtual int Add(string sqlConn, Model.DB.MeterCfg.ModMeGroupDtl model)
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
        /// 调用dal更新方法
        /// </summary>		        
        public virtual bool UpdateCfg(string sqlConn, Model.DB.MeterCfg.ModMeGroupDtl model)
        {

            // Forwards to dal.UpdateCfg; this class has no plain Update method.
            return dal.UpdateCfg(sqlConn, model);
        }
        #endregion Add Delete
        /// <summary>
        /// 调用dal查询列表方法
        /// </summary>       
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            return dal.GetSelectList(sqlConn, top, col, where, orderby);
        }
    }
    #endregion Add Update Delete
}
