/*
 * Business-layer wrapper over DalZKFile offering insert without a returned key, delete by id, and
 * a column-and-filter query, each forwarded unchanged.
 */
using System.Data;
using Dal.HisCfg;

namespace Bll.Base.HisCfg
{
    /// <summary>
    /// Unlike the other wrappers here, this class neither derives from BaseBll nor is abstract.
    /// </summary>
    public class BllZKFile
    {
        /// <summary>
        /// Obtained once per instance from DalZKFile.Instance().
        /// </summary>
        protected readonly DalZKFile dal = DalZKFile.Instance();

		public BllZKFile()
		{
		}
        /// <summary>
        /// Returns a new Bll.HisCfg.BllZKFile on each call.
        /// </summary>
        public static Bll.HisCfg.BllZKFile Instance()
		{
            return new Bll.HisCfg.BllZKFile();
		}

        #region  MethodEx

        public virtual bool AddNoReturn(string sqlConn, Model.DB.HisCfg.ModZKFile model)
        {
            return dal.AddNoReturn(sqlConn, model);
        }

        public virtual bool Delete(string sqlConn, int id)
        {
            return dal.Delete(sqlConn, id);
        }

        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            return dal.GetSelectList(sqlConn, top, col, where, orderby);
        }
        #endregion  MethodEx
    }
}
