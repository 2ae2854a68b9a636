/*
 * Abstract business-layer wrapper over DalSchTimeType, forwarding create, update, delete and
 * single-record reads without adding any logic of its own.
 */
using Dal.HisCfg;

namespace Bll.Base.HisCfg
{
	public abstract class BllSchTimeType : BaseBll
	{
		/// <summary>
		/// Set once per instance from DalSchTimeType.Instance() and readonly afterwards, so
		/// overrides share the same data object.
		/// </summary>
		protected readonly DalSchTimeType dal = DalSchTimeType.Instance();

		public BllSchTimeType()
		{
		}
		/// <summary>
		/// Builds a new Bll.HisCfg.BllSchTimeType on every call; this abstract class has no
		/// instances of its own.
		/// </summary>
		public static Bll.HisCfg.BllSchTimeType Instance()
		{
			return new Bll.HisCfg.BllSchTimeType();
		}
		#region  MethodEx

		public virtual int Add(string sqlConn, Model.DB.HisCfg.ModSchTimeType model)
		{
			return dal.Add(sqlConn, model);
		}

		public virtual bool AddNoReturn(string sqlConn, Model.DB.HisCfg.ModSchTimeType model)
		{
			return dal.AddNoReturn(sqlConn, model);
		}

		public virtual bool Update(string sqlConn, Model.DB.HisCfg.ModSchTimeType model)
		{
			return dal.Update(sqlConn, model);
		}

		public virtual bool Delete(string sqlConn, int id)
		{
			return dal.Delete(sqlConn, id);
		}

		public virtual Model.DB.HisCfg.ModSchTimeType GetModel(string sqlConn, int id)
		{
			return dal.GetModel(sqlConn, id);
		}
		#endregion  MethodEx
	}
}
