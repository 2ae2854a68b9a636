/*
 * Forwards add, update, delete and single-row reads for ModProCompMain records to a DalProCompMain
 * object in the protected dal field. Each virtual method passes the connection string and its
 * arguments to the matching dal method and returns the result as-is. Add returns an int and
 * AddNoReturn a bool. Instance builds a new Bll.ProjectCfg.BllProCompMain on every call.
 */
using System;
using Dal.ProjectCfg;

namespace Bll.Base.ProjectCfg
{
    /// <summary>
    /// BllProCompMain
    /// </summary>
    [Serializable]//加标记符是为了实现通道数据的远程更改
    public abstract class BllProCompMain : BaseBll
    {

        protected readonly DalProCompMain dal = DalProCompMain.Instance();
        public BllProCompMain()
        {
        }

        /// <summary>
        /// Returns a fresh object every time rather than a cached one.
        /// </summary>
        public static Bll.ProjectCfg.BllProCompMain Instance()
        {
            return new Bll.ProjectCfg.BllProCompMain();
        }

        #region Add Update Delete

        /// <summary>     
        ///调用dal添加方法
        /// </summary>       
        public virtual int Add(string sqlConn, Model.DB.ProjectCfg.ModProCompMain model)
        {

            return dal.Add(sqlConn, model);
        }
        /// <summary>     
        ///调用dal添加方法
        /// </summary>       
        public virtual bool AddNoReturn(string sqlConn, Model.DB.ProjectCfg.ModProCompMain model)
        {

            return dal.AddNoReturn(sqlConn, model);
        }
        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool Update(string sqlConn, Model.DB.ProjectCfg.ModProCompMain model)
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
        public virtual Model.DB.ProjectCfg.ModProCompMain GetModel(string sqlConn, int id)
        {

            return dal.GetModel(sqlConn, id);
        }

    }
}
