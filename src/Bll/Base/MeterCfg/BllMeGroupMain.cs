/*
 * Forwards group records of type ModMeGroupMain to a DalMeGroupMain object held in the protected
 * dal field. Besides add, update, delete, single-row reads and lists, it exposes GetMaxID and
 * IsExist, which look up group data without changing it. Unlike most of these classes, Add returns
 * a bool rather than an int. Instance returns a new Bll.MeterCfg.BllMeGroupMain on every call.
 */
using System.Data;
using Dal.MeterCfg;
namespace Bll.Base.MeterCfg
{
    #region Add Update Delete
    /// <summary>
    /// BllMeGroupMain 的摘要说明
    /// </summary>
    public abstract class BllMeGroupMain : BaseBll
    {
        protected readonly DalMeGroupMain dal = DalMeGroupMain.Instance();
        public BllMeGroupMain()
        { }
        public static Bll.MeterCfg.BllMeGroupMain Instance()
        {
            return new Bll.MeterCfg.BllMeGroupMain();
        }
        #region Add Delete

        /// <summary>     
        /// 调用dal添加方法
        /// </summary>       
        public virtual bool Add(string sqlConn, Model.DB.MeterCfg.ModMeGroupMain model)
        {

            // Returns the dal's bool as-is, so Add and AddNoReturn here have the same return type.
            return dal.Add(sqlConn, model);
        }

        /// <summary>
        /// 获取组ID最大值
        /// </summary>		        
        public virtual int GetMaxID(string sqlConn)
        {
            // Reads only through the connection and takes no model; the dal's int comes back
            // unchanged, with no offset added here.
            return dal.GetMaxID(sqlConn);
        }
        /// <summary>
        /// 判断组是否重命名
        /// </summary>
        public virtual bool IsExist(string sqlConn, string GroupName)
        {
            // GroupName is passed unchanged, so any trimming or case handling is left to the dal;
            // the dal's bool is returned directly.
            return dal.IsExist(sqlConn, GroupName);
        }

        /// <summary>     
        /// 调用dal添加方法
        /// </summary>       
        public virtual bool AddNoReturn(string sqlConn, Model.DB.MeterCfg.ModMeGroupMain model)
        {

            return dal.AddNoReturn(sqlConn, model);
        }
        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool Update(string sqlConn, Model.DB.MeterCfg.ModMeGroupMain model)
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
        #endregion Add Delete
        public virtual Model.DB.MeterCfg.ModMeGroupMain GetModel(string sqlConn, int id)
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
