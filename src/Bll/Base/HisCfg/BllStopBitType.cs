/*
 * Abstract business-layer wrapper over DalStopBitType in which each method passes its connection
 * string and arguments directly to the data layer.
 */
using System.Data;
using Dal.HisCfg;

namespace Bll.Base.HisCfg
{
	public abstract class BllStopBitType : BaseBll
	{
		/// <summary>
		/// Taken from DalStopBitType.Instance() when each wrapper is constructed and never
		/// reassigned.
		/// </summary>
		protected readonly DalStopBitType dal = DalStopBitType.Instance();

		public BllStopBitType()
		{
		}
		/// <summary>
		/// Returns a fresh Bll.HisCfg.BllStopBitType per call because this class is abstract.
		/// </summary>
		public static Bll.HisCfg.BllStopBitType Instance()
		{
			return new Bll.HisCfg.BllStopBitType();
		}
		#region  MethodEx

		public virtual int Add(string sqlConn, Model.DB.HisCfg.ModStopBitType model)
		{
			return dal.Add(sqlConn, model);
		}

		public virtual bool AddNoReturn(string sqlConn, Model.DB.HisCfg.ModStopBitType model)
		{
			return dal.AddNoReturn(sqlConn, model);
		}

		public virtual bool Update(string sqlConn, Model.DB.HisCfg.ModStopBitType model)
		{
			return dal.Update(sqlConn, model);
		}

		public virtual bool Delete(string sqlConn, int id)
		{
			return dal.Delete(sqlConn, id);
		}

		public virtual Model.DB.HisCfg.ModStopBitType GetModel(string sqlConn, int id)
		{
			return dal.GetModel(sqlConn, id);
		}

		/// <summary>
		/// Not virtual, unlike the other methods, so subclasses cannot override this query; top,
		/// col, where and orderby go to the data layer as given.
		/// </summary>
		public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
		{
			return dal.GetSelectList(sqlConn, top, col, where, orderby);
		}
		#endregion  MethodEx
	}
}
