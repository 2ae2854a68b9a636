/*
 * Abstract business-layer wrapper over DalRecVersion in which every operation passes the
 * connection string and arguments straight to the data layer and returns its result unchanged.
 */
using System.Data;
using Dal.HisCfg;

namespace Bll.Base.HisCfg
{
	public abstract class BllRecVersion : BaseBll
	{
		/// <summary>
		/// The field initializer runs once per instance, so each object obtains its own reference
		/// from DalRecVersion.Instance() at construction.
		/// </summary>
		protected readonly DalRecVersion dal = DalRecVersion.Instance();

		public BllRecVersion()
		{
		}
		/// <summary>
		/// Returns a new Bll.HisCfg.BllRecVersion on each call, not this abstract class, which
		/// cannot be instantiated directly.
		/// </summary>
		public static Bll.HisCfg.BllRecVersion Instance()
		{
			return new Bll.HisCfg.BllRecVersion();
		}
		#region  MethodEx

		public virtual int Add(string sqlConn, Model.DB.HisCfg.ModRecVersion model)
		{
			return dal.Add(sqlConn, model);
		}

		public virtual bool AddNoReturn(string sqlConn, Model.DB.HisCfg.ModRecVersion model)
		{
			return dal.AddNoReturn(sqlConn, model);
		}

		public virtual bool Update(string sqlConn, Model.DB.HisCfg.ModRecVersion model)
		{
			return dal.Update(sqlConn, model);
		}

		public virtual bool Delete(string sqlConn, int id)
		{
			return dal.Delete(sqlConn, id);
		}

		public virtual Model.DB.HisCfg.ModRecVersion GetModel(string sqlConn, int id)
		{
			return dal.GetModel(sqlConn, id);
		}

		public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
		{
			return dal.GetSelectList(sqlConn, top, col, where, orderby);
		}
		#endregion  MethodEx
	}
}
