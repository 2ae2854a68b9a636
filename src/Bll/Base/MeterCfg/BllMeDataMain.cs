/*
 * Forwards add, update, delete, state changes, single-row reads and list queries for ModMeDataMain
 * records to a DalMeDataMain object in the protected dal field. Both Update and UpdateMeData end
 * in the same dal.Update call. UpdateState changes a row by id without needing a model. The
 * protected constructor limits creation to derived classes, which may override the virtual
 * methods.
 */
using System.Data;
using Dal.MeterCfg;
namespace Bll.Base.MeterCfg
{
    #region Add Update Delete
    /// <summary>
    /// BllMeDataMain 的摘要说明
    /// </summary>
    public abstract class BllMeDataMain : BaseBll
    {
        protected readonly DalMeDataMain dal = DalMeDataMain.Instance();
        protected BllMeDataMain()
        { }

        #region Add Update Delete

        /// <summary>     
        /// 调用dal添加方法
        /// </summary>       
        public virtual int Add(string sqlConn, Model.DB.MeterCfg.ModMeDataMain model)
        {
            
            return dal.Add(sqlConn, model);
        }
        /// <summary>     
        /// 调用dal添加方法
        /// </summary>       
        public virtual bool AddNoReturn(string sqlConn, Model.DB.MeterCfg.ModMeDataMain model)
        {

            return dal.AddNoReturn(sqlConn, model);
        }
        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool Update(string sqlConn, Model.DB.MeterCfg.ModMeDataMain model)
        {
           
            return dal.Update(sqlConn, model);
        }

        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool UpdateMeData(string sqlConn, Model.DB.MeterCfg.ModMeDataMain model)
        {

            // Forwards to dal.Update, the same call that Update makes, so for the same model both
            // methods produce the same result.
            return dal.Update(sqlConn, model);
        }

        /// <summary>
        /// 调用dal删除方法
        /// </summary>		        
        public virtual bool Delete(string sqlConn, int id)
        {
            
            return dal.Delete(sqlConn, id);
        }
        public virtual bool UpdateState(string sqlConn, int Id, int AMState)
        {
            // Needs only the row id and the new AMState value, so callers can change the state
            // without loading or building a full model first.
            return dal.UpdateState(sqlConn, Id, AMState);
        }
        #endregion Add Update Delete
        public virtual Model.DB.MeterCfg.ModMeDataMain GetModel(string sqlConn, int id)
        {
           
            return dal.GetModel(sqlConn, id);
        }
        /// <summary>
        /// 调用dal查询列表方法
        /// </summary>       
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            // Non-virtual, so derived classes cannot override it; the query arguments pass to the
            // dal unchanged.
            return dal.GetSelectList(sqlConn, top, col, where, orderby);
        }
    }
    #endregion Add Update Delete
}
