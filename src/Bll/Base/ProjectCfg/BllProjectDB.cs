/*
 * Forwards project-database records of type ModProjectDB to a DalProjectDB object held in the
 * protected dal field, covering add, update, delete, single-row reads and list queries.
 * GetAnPerfectAddressID reads a value using only the connection string. The constructor is
 * protected, so the type is built only through a derived class. Results from the dal return
 * unchanged.
 */
using System;
using System.Data;
using Dal.ProjectCfg;

namespace Bll.Base.ProjectCfg
{
    /// <summary>
    /// BllProjectDB
    /// </summary>
    [Serializable]//加标记符是为了实现通道数据的远程更改
    public abstract class BllProjectDB : BaseBll
    {

        protected readonly DalProjectDB dal = DalProjectDB.Instance();
        protected BllProjectDB()
        {
        }


        #region Add Update Delete

        /// <summary>     
        ///调用dal添加方法
        /// </summary>       
        public virtual int Add(string sqlConn, Model.DB.ProjectCfg.ModProjectDB model)
        {

            return dal.Add(sqlConn, model);
        }
        /// <summary>     
        ///调用dal添加方法
        /// </summary>       
        public virtual bool AddNoReturn(string sqlConn, Model.DB.ProjectCfg.ModProjectDB model)
        {

            return dal.AddNoReturn(sqlConn, model);
        }
        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool Update(string sqlConn, Model.DB.ProjectCfg.ModProjectDB model)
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
        public virtual Model.DB.ProjectCfg.ModProjectDB GetModel(string sqlConn, int id)
        {

            return dal.GetModel(sqlConn, id);
        }
        /// <summary>
        /// 调用dal查询列表方法
        /// </summary>       
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            // Non-virtual, unlike the data methods, so derived classes cannot replace it; the
            // query arguments reach the dal exactly as given.
            return dal.GetSelectList(sqlConn, top, col, where, orderby);
        }

        public virtual int GetAnPerfectAddressID(string sqlConn)
        {
            // Takes no model or key, only the connection, and returns the dal's int unchanged;
            // this layer adds no checks.
            return dal.GetAnPerfectAddressID(sqlConn);
        }
    }
}
