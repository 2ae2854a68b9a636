/*
 * Abstract business-layer class for ModMeterInfo records that forwards add, update, delete and
 * fetch calls unchanged to a data-layer object held in a field. It declares no Instance() factory.
 */
using System;
using Dal.Base.MeterCfg;
using Dal.MeterCfg;
using Model.DB.MeterCfg;
using Assistant;

namespace Bll.Base.MeterCfg
{
    public abstract class BllMeterInfo:BaseBll
    {

        /// <summary>
        /// Set from the static Instance() of Dal.Base.MeterCfg.DalMeterInfo when each object is
        /// built; readonly.
        /// </summary>
        protected readonly Dal.MeterCfg.DalMeterInfo dal = Dal.Base.MeterCfg.DalMeterInfo.Instance();

        public virtual Int32 Add(String sqlConn, ModMeterInfo model)
        {
           return dal.Add(sqlConn,model);
        }

        public virtual bool AddNoReturn(String sqlConn, ModMeterInfo model)
        {
            return dal.AddNoReturn(sqlConn,model);
        }

        public virtual bool Update(String sqlConn,ModMeterInfo model)
        {
            return dal.Update(sqlConn,model);
        }

        /// <summary>
        /// Delete takes the id as an Int32.
        /// </summary>
        public virtual Boolean Delete(String sqlConn, Int32 id)
        {
            return dal.Delete(sqlConn,id);
        }

        /// <summary>
        /// Unlike Delete, the id here is a String, passed to the data layer as is.
        /// </summary>
        public virtual ModMeterInfo GetModel(String sqlConn, String id)
        {
            return dal.GetModel(sqlConn,id);
        } 

    }
}
