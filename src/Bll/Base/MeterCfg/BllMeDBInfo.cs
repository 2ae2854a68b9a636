/*
 * Routes add, update, delete and single-row reads for ModMeDBInfo records to a DalMeDBInfo object
 * held in the protected dal field. Because the constructor is protected, the type is only built
 * through a derived class, which may override any of the virtual methods. Add passes the dal's int
 * result back unchanged, while AddNoReturn returns only the dal's bool.
 */
using Dal.MeterCfg;
namespace Bll.Base.MeterCfg
{
    #region Add Update Delete
    /// <summary>
    /// BllMeDBInfo 的摘要说明
    /// </summary>
    public abstract class BllMeDBInfo : BaseBll
    {
        protected readonly DalMeDBInfo dal = DalMeDBInfo.Instance();
        protected BllMeDBInfo()
        { }

        #region Add Update Delete

        /// <summary>     
        /// 调用dal添加方法
        /// </summary>       
        public virtual int Add(string sqlConn, Model.DB.MeterCfg.ModMeDBInfo model)
        {
            
            return dal.Add(sqlConn, model);
        }
        /// <summary>     
        /// 调用dal添加方法
        /// </summary>       
        public virtual bool AddNoReturn(string sqlConn, Model.DB.MeterCfg.ModMeDBInfo model)
        {

            return dal.AddNoReturn(sqlConn, model);
        }
        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool Update(string sqlConn, Model.DB.MeterCfg.ModMeDBInfo model)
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
        public virtual Model.DB.MeterCfg.ModMeDBInfo GetModel(string sqlConn, int id)
        {
            
            // Virtual, so a derived class can change how one row is read; this base version only
            // forwards the id.
            return dal.GetModel(sqlConn, id);
        }
 
    }
    #endregion Add Update Delete
}
