using Model.DB.ProjectCfg;

using Dal.Base;
using Dal.Base.ProjectCfg;
using Dal.Base.MeterCfg;
using Bll.Base;
using System.Data;

namespace Bll.ProjectCfg
{
    /// <summary>
    /// Business wrapper for the parameter lookup tables; each lookup returns the DataTable the dal
    /// builds.
    /// </summary>
    public class BllParaForm : Bll.Base.ProjectCfg.BllParaForm
    {
        private static BllParaForm bllParaForm;

        public BllParaForm()
        {
        }
        /// <summary>
        /// Returns one shared instance, created on the first call; the public constructor can still
        /// make separate instances.
        /// </summary>
        public static BllParaForm Instance()
        {
            if (bllParaForm == null)
            {
                bllParaForm = new BllParaForm();
            }
            return bllParaForm;
        }
       
        /// <summary>
        /// 获取时标(ms)
        /// </summary>
        /// <param name="sqlConn"></param> 
        /// <returns></returns>
        public DataTable GetTimeInfo(string sqlConn)
        {
            return dal.GetTimeInfo(sqlConn);
        }

        /// <summary>
        /// 获取值标(F2)
        /// C1000系列
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <returns></returns>
        public DataTable GetUnitCode(string sqlConn)
        {
            return dal.GetUnitCode(sqlConn);
        }

        /// <summary>
        /// 获取值标(F2) 
        /// C3000系列
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <returns></returns>
        public DataTable GetC3000UnitCode(string sqlConn)
        {
            return dal.GetC3000UnitCode(sqlConn);
        }

        /// <summary>
        /// 获取值标(F2) 
        /// R5000系列
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <returns></returns>
        public DataTable GetR5000UnitCode(string sqlConn)
        {
            return dal.GetR5000UnitCode(sqlConn);
        }

        /// <summary>
        /// TagCode(F3) 
        /// R3000系列
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <returns></returns>
        public DataTable GetR3000TagCode(string sqlConn)
        {
            return dal.GetR3000TagCode(sqlConn);
        }
        /// <summary>
        /// 当前记录组 / 记录名 的 起始时间
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="meterDBName"></param>
        /// <returns></returns>
        public DataTable GetStartTime(string sqlConn, string meterDBName)
        {
            return dal.GetStartTime(sqlConn, meterDBName);
        }
        /// <summary>
        /// 当前记录组 / 记录名 的 结束时间
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="meterDBName"></param>
        /// <returns></returns>
        public DataTable GetEndTime(string sqlConn, string meterDBName)
        {
            return dal.GetEndTime(sqlConn, meterDBName);
        }
    }
}
