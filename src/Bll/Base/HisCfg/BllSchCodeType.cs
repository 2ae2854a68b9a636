/*
 * Abstract business-layer wrapper over DalSchCodeType; its add, update, delete and single-record
 * fetch calls forward unchanged to the data layer.
 */
using Dal.HisCfg;

namespace Bll.Base.HisCfg
{
	public abstract class BllSchCodeType : BaseBll
	{
		/// <summary>
		/// Set once per instance from DalSchCodeType.Instance(); readonly keeps subclasses from
		/// replacing it.
		/// </summary>
		protected readonly DalSchCodeType dal = DalSchCodeType.Instance();

		public BllSchCodeType()
		{
		}
		/// <summary>
		/// Creates a new Bll.HisCfg.BllSchCodeType each call, since this abstract type cannot
		/// itself be constructed.
		/// </summary>
		public static Bll.HisCfg.BllSchCodeType Instance()
		{
			return new Bll.HisCfg.BllSchCodeType();
		}
		#region  MethodEx

		public virtual int Add(string sqlConn, Model.DB.HisCfg.ModSchCodeType model)
		{
			return dal.Add(sqlConn, model);
		}

		public virtual bool AddNoReturn(string sqlConn, Model.DB.HisCfg.ModSchCodeType model)
		{
			return dal.AddNoReturn(sqlConn, model);
		}

		public virtual bool Update(string sqlConn, Model.DB.HisCfg.ModSchCodeType model)
		{
			return dal.Update(sqlConn, model);
		}

		public virtual bool Delete(string sqlConn, int id)
		{
			return dal.Delete(sqlConn, id);
		}

		public virtual Model.DB.HisCfg.ModSchCodeType GetModel(string sqlConn, int id)
		{
			return dal.GetModel(sqlConn, id);
		}
		#endregion  MethodEx
	}
}
