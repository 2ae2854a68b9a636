/*
 * Forwards add, update, delete and lookups for ModMeDataCfgMain records to a DalMeDataCfgMain
 * object kept in the protected dal field. It has two update paths, Update and UpdateByDesc, each
 * reaching its own dal method. GetID takes a whole model rather than a key and, unlike the other
 * methods, is not virtual. The protected constructor limits creation to derived classes.
 */
using Dal.MeterCfg;
namespace Bll.Base.MeterCfg
{
    #region Add Update Delete
    /// <summary>
    /// BllMeDataCfgMain 的摘要说明
    /// </summary>
    public abstract class BllMeDataCfgMain : BaseBll
    {
        protected readonly DalMeDataCfgMain dal = DalMeDataCfgMain.Instance();
        protected BllMeDataCfgMain()
        { }

        #region Add Update Delete

        /// <summary>     
        /// 调用dal添加方法
        /// </summary>       
        public virtual int Add(string sqlConn, Model.DB.MeterCfg.ModMeDataCfgMain model)
        {

            return dal.Add(sqlConn, model);
        }
        /// <summary>     
        /// 调用dal添加方法
        /// </summary>       
        public virtual bool AddNoReturn(string sqlConn, Model.DB.MeterCfg.ModMeDataCfgMain model)
        {

            return dal.AddNoReturn(sqlConn, model);
        }
        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool Update(string sqlConn, Model.DB.MeterCfg.ModMeDataCfgMain model)
        {
           
            return dal.Update(sqlConn, model);
        }

        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool UpdateByDesc(string sqlConn, Model.DB.MeterCfg.ModMeDataCfgMain model)
        {
          
            // Reaches dal.UpdateByDesc, not dal.Update, so the two update methods can be changed
            // independently in the dal.
            return dal.UpdateByDesc(sqlConn, model);
        }

        /// <summary>
        /// 调用dal删除方法
        /// </summary>		        
        public virtual bool Delete(string sqlConn, int id)
        {
            
            return dal.Delete(sqlConn, id);
        }
        #endregion Add Update Delete
        public virtual Model.DB.MeterCfg.ModMeDataCfgMain GetModel(string sqlConn, int id)
        {
            
            return dal.GetModel(sqlConn, id);
        }

        public int GetID(string sqlConn, Model.DB.MeterCfg.ModMeDataCfgMain model)
        {
            // Non-virtual, so a derived class cannot override it; the whole model goes to the dal
            // and its int result comes back unchanged.
            return dal.GetID(sqlConn, model);
        }
    }
    #endregion Add Update Delete
}
