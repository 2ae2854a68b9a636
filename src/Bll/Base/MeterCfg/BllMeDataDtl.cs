/*
 * Forwards add, update, delete, single-row reads and list queries for ModMeDataDtl records to a
 * DalMeDataDtl object in the protected dal field. Apart from GetSelectList, the public methods are
 * virtual, so derived classes may override them. The protected constructor means only subclasses
 * create the type. Each method returns the dal's result unchanged and adds no checks.
 */
using System.Data;
using Dal.MeterCfg;
namespace Bll.Base.MeterCfg
{
    #region Add Update Delete
    /// <summary>
    /// BllMeDataDtl 的摘要说明
    /// </summary>
    public abstract class BllMeDataDtl : BaseBll
    {
        protected readonly DalMeDataDtl dal = DalMeDataDtl.Instance();
        protected BllMeDataDtl()
        { }

        #region Add Update Delete

        /// <summary>     
        /// 调用dal添加方法
        /// </summary>       
        public virtual int Add(string sqlConn, Model.DB.MeterCfg.ModMeDataDtl model)
        {
            
            return dal.Add(sqlConn, model);
        }
        /// <summary>     
        /// 调用dal添加方法
        /// </summary>       
        public virtual bool AddNoReturn(string sqlConn, Model.DB.MeterCfg.ModMeDataDtl model)
        {

            return dal.AddNoReturn(sqlConn, model);
        }
        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool Update(string sqlConn, Model.DB.MeterCfg.ModMeDataDtl model)
        {
           
            return dal.Update(sqlConn, model);
        }

        /// <summary>
        /// 调用dal删除方法
        /// </summary>		        
        public virtual bool Delete(string sqlConn, int id)
        {
            
            return dal.Delete(sqlConn, id);
        }
        #endregion Add Update Delete
        public virtual Model.DB.MeterCfg.ModMeDataDtl GetModel(string sqlConn, int id)
        {
         
            // Virtual; this base version only forwards the id and returns the dal's model.
            return dal.GetModel(sqlConn, id);
        }


        /// <summary>
        /// 调用dal查询列表方法
        /// </summary>       
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            // Non-virtual and without checks: sqlConn, top, col, where and orderby reach the dal
            // exactly as given, and the DataTable comes straight back.
            return dal.GetSelectList(sqlConn, top, col, where, orderby);
        }

    }
    #endregion Add Update Delete
}
