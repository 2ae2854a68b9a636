/*
 * Abstract business-layer class for ModRecClass records. Each data method forwards its arguments
 * unchanged to a data-layer object held in a field and returns the result, with no validation
 * here. The static Instance() creates a new Bll.HisCfg.BllRecClass every call.
 */
using System;
using System.Data;
using Dal.Base.HisCfg;
using Dal.HisCfg;
using Model.DB.HisCfg;


namespace Bll.Base.HisCfg
{
    public abstract class BllRecClass : BaseBll
    {
        /// <summary>
        /// Set from the data layer's static Instance() by its initializer, so it is ready before
        /// any constructor body; readonly.
        /// </summary>
        protected readonly Dal.HisCfg.DalRecClass dal = Dal.Base.HisCfg.DalRecClass.Instance();

        /// <summary>
        /// Empty; the dal field initializer is the only setup.
        /// </summary>
        public BllRecClass()
        {
        }

        public static Bll.HisCfg.BllRecClass Instance()
        {
            return new Bll.HisCfg.BllRecClass();
        }


        public  virtual Int32 Add(String sqlConn, ModRecClass model)
        {
            return dal.Add(sqlConn,model);
        }

        public  virtual Boolean AddNoReturn(String sqlConn, ModRecClass model)
        {
            return dal.AddNoReturn(sqlConn, model);
        }

        public  virtual Boolean Update(String sqlConn, ModRecClass model)
        {
            return dal.Update(sqlConn,model);
        }
    
        public  virtual Boolean Delete(String sqlConn, Int32 id)
        {
            return dal.Delete(sqlConn,id);
        }

        public  virtual ModRecClass GetModel(String sqlConn, Int32 id)
        {
            return dal.GetModel(sqlConn,id);
        }

        /// <summary>
        /// Not virtual; top, col, where and orderby are handed to the data layer exactly as given.
        /// </summary>
        public DataTable GetSelectList(String sqlConn, Int32 top, String col, String where, String orderby)
        {
            return dal.GetSelectList(sqlConn,top,col,where, orderby);
        }

    }
}
