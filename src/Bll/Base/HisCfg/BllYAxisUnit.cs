/*
 * Passes GetSelectList queries straight through to the DalYAxisUnit taken from
 * DalYAxisUnit.Instance() when each object is built, and returns its DataTable unchanged.
 */
using System.Data;
using Dal.HisCfg;

namespace Bll.Base.HisCfg
{
	/// <summary>
	/// Read-only wrapper that exposes just GetSelectList over DalYAxisUnit.
	/// </summary>
	public class BllYAxisUnit : BaseBll
	{
		protected readonly DalYAxisUnit dal = DalYAxisUnit.Instance();

		public BllYAxisUnit()
		{
		}
		/// <summary>
		/// Creates a new object on every call; nothing is cached.
		/// </summary>
		public static Bll.HisCfg.BllYAxisUnit Instance()
		{
			return new Bll.HisCfg.BllYAxisUnit();
		}
		#region  MethodEx
		public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
		{
			return dal.GetSelectList(sqlConn, top, col, where, orderby);
		}
		#endregion  MethodEx
	}
}
