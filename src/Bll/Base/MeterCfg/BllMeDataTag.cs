/*
 * Forwards add, update, delete, single-row reads and list queries for ModMeDataTag records to a
 * DalMeDataTag object held in the protected dal field. Delete differs from the other tables
 * because it needs both a tag id and a MeDataMainId. Instance creates a new
 * Bll.MeterCfg.BllMeDataTag on every call, and the public constructor also lets derived classes be
 * built directly.
 */
using System.Data;
using Dal.MeterCfg;
namespace Bll.Base.MeterCfg
{
    #region Add Update Delete
    /// <summary>
    /// BllMeDataTag 的摘要说明
    /// </summary>
    public abstract class BllMeDataTag : BaseBll
    {
        protected readonly DalMeDataTag dal = DalMeDataTag.Instance();
        public BllMeDataTag()
        { }
        /// <summary>
        /// Returns a new object each time rather than a cached one, so state held by one instance
        /// is not seen through another.
        /// </summary>
        public static Bll.MeterCfg.BllMeDataTag Instance()
        {
            return new Bll.MeterCfg.BllMeDataTag();
        }


        /// <summary>     
        /// 调用dal添加方法
        /// </summary>       
        public virtual int Add(string sqlConn, Model.DB.MeterCfg.ModMeDataTag model)
        {
          
            return dal.Add(sqlConn, model);
        }
        /// <summary>     
        /// 调用dal添加方法
        /// </summary>       
        public virtual bool AddNoReturn(string sqlConn, Model.DB.MeterCfg.ModMeDataTag model)
        {

            return dal.AddNoReturn(sqlConn, model);
        }
        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool Update(string sqlConn, Model.DB.MeterCfg.ModMeDataTag model)
        {
           
            return dal.Update(sqlConn, model);
        }

        /// <summary>
        /// 调用dal删除方法
        /// </summary>		        
        public virtual bool Delete(string sqlConn, int id, int MeDataMainId)
        {
           
            // Both id and MeDataMainId are passed to the dal, so callers must supply the parent
            // main-record id as well as the tag id.
            return dal.Delete(sqlConn, id, MeDataMainId);
        }
  
        public virtual Model.DB.MeterCfg.ModMeDataTag GetModel(string sqlConn, int id)
        {
           
            return dal.GetModel(sqlConn, id);
        }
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
