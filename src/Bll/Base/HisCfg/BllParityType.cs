/*
 * Abstract business-layer class for ModParityType records. Each method forwards its arguments
 * unchanged to a data-layer object held in a field and returns its result. It declares no
 * constructor or Instance() factory, so the compiler-supplied constructor runs the field
 * initializer.
 */
using System;
using System.Data;
using Dal.Base.HisCfg;
using Dal.HisCfg;
using Model.DB.HisCfg;


namespace Bll.Base.HisCfg
{
    public abstract class BllParityType : BaseBll
    {
        /// <summary>
        /// Obtained from the data layer's static Instance() by its initializer and held as the
        /// Dal.HisCfg type; readonly.
        /// </summary>
        protected readonly Dal.HisCfg.DalParityType dal = Dal.Base.HisCfg.DalParityType.Instance();


        public  virtual Int32 Add(String sqlConn, ModParityType model)
        {
            return dal.Add(sqlConn,model);
        }


        public  virtual Boolean AddNoReturn(String sqlConn, ModParityType model)
        {
            return dal.AddNoReturn(sqlConn, model);
        }

        public  virtual Boolean Update(String sqlConn, ModParityType model)
        {
            return dal.Update (sqlConn, model);
        }

        public  virtual Boolean Delete(String sqlConn, Int32 id)
        {
            return dal.Delete(sqlConn,id);
        }

        public  virtual ModParityType GetModel(String sqlConn, Int32 id)
        {
            return dal.GetModel(sqlConn,id);
        }

        /// <summary>
        /// Non-virtual, so derived classes cannot override it; query strings pass through
        /// unchanged.
        /// </summary>
        public DataTable GetSelectList(String sqlConn, Int32 top, String col, String where, String orderby)
        {
            return dal.GetSelectList(sqlConn,top,col,where,orderby);
        }
    }
}
