/*
 * Abstract business-layer class that fetches lists of Model.Meter.DeviceInfo by passing its
 * arguments unchanged to a data-layer object held in a field. Both list methods take two path
 * strings, the usual query strings and a DataTable. The static Instance() returns a new
 * Bll.MeterCfg.BllViewModMeterInfo each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Dal.Base.MeterCfg;
using Dal.MeterCfg;
using Model.DB.MeterCfg;
using Assistant;

namespace Bll.Base.MeterCfg
{
    public abstract class BllViewModMeterInfo : BaseBll
    {
        /// <summary>
        /// Set from the static Instance() of Dal.Base.MeterCfg.DalViewModMeterInfo as each object
        /// is built; readonly.
        /// </summary>
        protected readonly Dal.MeterCfg.DalViewModMeterInfo dal = Dal.Base.MeterCfg.DalViewModMeterInfo.Instance();

        public BllViewModMeterInfo()
        {
        }

        public static Bll.MeterCfg.BllViewModMeterInfo Instance()
        {
            return new Bll.MeterCfg.BllViewModMeterInfo();
        }


        /// <summary>
        /// All seven arguments, including both paths and the DataTable, are passed in the same
        /// order; the list is returned as is.
        /// </summary>
        public List<Model.Meter.DeviceInfo> GetSelectList(string proPath, string HisConfigPath, Int32 top, String col, String where, String orderby, System.Data.DataTable dt)
        {
            return dal.GetSelectList(proPath, HisConfigPath,top, col, where, orderby, dt);    
        }



        /// <summary>
        /// Same parameters as GetSelectList but sent to the data layer's GetAllMeterList.
        /// </summary>
        public List<Model.Meter.DeviceInfo> GetAllMeterList(string proPath, string HisConfigPath, Int32 top, String col, String where, String orderby, System.Data.DataTable dt)
        {
            return dal.GetAllMeterList(proPath, HisConfigPath,top, col, where, orderby, dt);
        }
    }
}
