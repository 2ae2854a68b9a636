/*
 * Forwards project records of type ModProjectMain to a DalProjectMain object in the protected dal
 * field. Besides add, update, delete, single-row reads and lists, it has extra dal paths:
 * DeleteTempro, UpdateByPathAndKey and UpdateState. Each method passes its arguments on unchanged
 * and returns the dal's result. The protected constructor means only derived classes create it,
 * and they may override every method except GetSelectList.
 */
using System;
using System.Data;
using Dal.ProjectCfg;

namespace Bll.Base.ProjectCfg
{
    /// <summary>
    /// BllProjectMain
    /// </summary>
    [Serializable]//加标记符是为了实现通道数据的远程更改
    public abstract class BllProjectMain : BaseBll
    {

        protected readonly DalProjectMain dal = DalProjectMain.Instance();
        protected BllProjectMain()
        {
        }
        #region Add Update Delete

        /// <summary>     
        ///调用dal添加方法
        /// </summary>       
        public virtual int Add(string sqlConn, Model.DB.ProjectCfg.ModProjectMain model)
        {

            return dal.Add(sqlConn, model);
        }
        /// <summary>     
        ///调用dal添加方法
        /// </summary>       
        public virtual bool AddNoReturn(string sqlConn, Model.DB.ProjectCfg.ModProjectMain model)
        {

            return dal.AddNoReturn(sqlConn, model);
        }
        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool Update(string sqlConn, Model.DB.ProjectCfg.ModProjectMain model)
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
        /// <summary>
        /// 调用dal删除十天没有过的项目
        /// </summary>
        public virtual bool DeleteTempro(string sqlConn, int Sate)
        {

            // Only the connection and the Sate value are passed; any time or age rule is applied
            // in the dal, not here.
            return dal.DeleteTempro(sqlConn, Sate);
        }
        #endregion Add Update Delete
        public virtual Model.DB.ProjectCfg.ModProjectMain GetModel(string sqlConn, int id)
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
        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool UpdateByPathAndKey(string sqlConn, Model.DB.ProjectCfg.ModProjectMain model)
        {

            // Reaches dal.UpdateByPathAndKey rather than dal.Update, so the two update paths stay
            // separate in the dal.
            return dal.UpdateByPathAndKey(sqlConn, model);
        }
        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool UpdateState(string sqlConn, int SelectState)
        {

            // Takes no row id, only SelectState, so which rows change is decided entirely by the
            // dal.
            return dal.UpdateState(sqlConn, SelectState);
        }
    }
}
