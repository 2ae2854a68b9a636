/*
 * Abstract business-layer wrapper over DalTimeType that forwards add, update, delete and
 * single-record reads unchanged.
 */
using Dal.HisCfg;

namespace Bll.Base.HisCfg
{
	public abstract class BllTimeType : BaseBll
	{
		/// <summary>
		/// Obtained from DalTimeType.Instance() per instance and readonly, so every override uses
		/// the same data object.
		/// </summary>
		protected readonly DalTimeType dal = DalTimeType.Instance();

		public BllTimeType()
		{
		}
		/// <summary>
		/// Creates a new Bll.HisCfg.BllTimeType on each call, since this abstract type cannot be
		/// constructed.
		/// </summary>
		public static Bll.HisCfg.BllTimeType Instance()
		{
			return new Bll.HisCfg.BllTimeType();
		}
		#region  MethodEx

		public virtual int Add(string sqlConn, Model.DB.HisCfg.ModTimeType model)
		{
			return dal.Add(sqlConn, model);
		}

		public virtual bool AddNoReturn(string sqlConn, Model.DB.HisCfg.ModTimeType model)
		{
			return dal.AddNoReturn(sqlConn, model);
		}

		public virtual bool Update(string sqlConn, Model.DB.HisCfg.ModTimeType model)
		{
			return dal.Update(sqlConn, model);
		}

		public virtual bool Delete(string sqlConn, int id)
		{
			return dal.Delete(sqlConn, id);
		}

		public virtual Model.DB.HisCfg.ModTimeType GetModel(string sqlConn, int id)
		{
			return dal.GetModel(sqlConn, id);
		}
		#endregion  MethodEx
	}
}
