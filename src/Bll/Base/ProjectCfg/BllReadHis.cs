/*
 * Forwards read-history records of type ModReadHis to a DalReadHis object for add and update.
 * Update and UpdateOnConn take different inputs: Update takes a connection string, and
 * UpdateOnConn takes an OleDbCommand the caller has already prepared.
 */
using Dal.ProjectCfg;
using System.Data.OleDb;

namespace Bll.Base.ProjectCfg
{
    public class BllReadHis : BaseBll
    {
        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool Update(string sqlConn, Model.DB.ProjectCfg.ModReadHis model)
        {

            return dal.Update(sqlConn, model);
        }

        /// <summary>
        /// Although this field is declared after Update, field initializers run when the object is
        /// built, before any method can be called, so Update always sees it set.
        /// </summary>
        protected readonly DalReadHis dal = DalReadHis.Instance();

        public BllReadHis()
        {
        }

        /// <summary>     
        ///调用dal添加方法
        /// </summary>       
        public virtual bool Add(string sqlConn, Model.DB.ProjectCfg.ModReadHis model)
        {

            return dal.Add(sqlConn, model);
        }
        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool UpdateOnConn(OleDbCommand MyCom, Model.DB.ProjectCfg.ModReadHis model)
        {

            // The caller's OleDbCommand is passed through and not disposed here, so its lifetime
            // stays with the caller.
            return dal.UpdateOnConn(MyCom, model);
        }
    }
}
