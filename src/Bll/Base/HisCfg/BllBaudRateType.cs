/*
 * Abstract business-layer class for ModBaudRateType records. Each method hands its arguments
 * unchanged to one data-layer object held in a field and returns its result, with no checks or
 * changes of its own.
 */
using System;
using System.Data;
using Dal.Base.HisCfg;
using Dal.HisCfg;
using Model.DB.HisCfg;


namespace Bll.Base.HisCfg
{
    public abstract class BllBaudRateType:BaseBll
    {
        /// <summary>
        /// Obtained from the static Instance() of the Dal.Base type when each object is built and
        /// held as the Dal.HisCfg type; readonly, so it cannot be swapped later.
        /// </summary>
        protected readonly Dal.HisCfg.DalBaudRateType dal = Dal.Base.HisCfg.DalBaudRateType.Instance();

        /// <summary>
        /// Returns the data layer's Int32, whereas AddNoReturn returns only a Boolean.
        /// </summary>
        public  virtual Int32 Add(String sqlConn, ModBaudRateType model)
        {
            return dal.Add(sqlConn,model);
        }

        public  virtual Boolean AddNoReturn(String sqlConn, ModBaudRateType model)
        {
            return dal.AddNoReturn(sqlConn,model);
        }

        public  virtual Boolean Update(String sqlConn, ModBaudRateType model)
        {
            return dal.Update(sqlConn,model);
        }

        public  virtual Boolean Delete(String sqlConn, Int32 id)
        {
            return dal.Delete(sqlConn,id);
        }

        public  virtual ModBaudRateType GetModel(String sqlConn, Int32 id)
        {
            return dal.GetModel(sqlConn,id);
        }

        /// <summary>
        /// Not virtual, so derived classes cannot override it; top, col, where and orderby reach
        /// the data layer as given.
        /// </summary>
        public DataTable GetSelectList(String sqlConn, Int32 top, String col, String where, String orderby)
        {
            return dal.GetSelectList(sqlConn,top,col,where,orderby);
        }
    }
}
