/*
 * Abstract business-layer class for ModCodeFormType records. Add, AddNoReturn, Update, Delete and
 * GetModel each forward to one data-layer object held in a field and return its result as is. The
 * static Instance() builds a new Bll.HisCfg.BllCodeFormType each time.
 */
using System;
using Dal.Base.HisCfg;
using Dal.HisCfg;
using Model.DB.HisCfg;

namespace Bll.Base.HisCfg
{
    public abstract class BllCodeFormType : BaseBll
    {
        /// <summary>
        /// Initialized per object from the data layer's static Instance(), before the constructor
        /// body runs; cannot be reassigned.
        /// </summary>
        protected readonly Dal.HisCfg.DalCodeFormType dal = Dal.Base.HisCfg.DalCodeFormType.Instance();

        public BllCodeFormType()
        {
        }

        public static Bll.HisCfg.BllCodeFormType Instance()
        {
            return new Bll.HisCfg.BllCodeFormType();
        }

        public  virtual Int32 Add(String sqlConn, ModCodeFormType model)
        {
            return dal.Add(sqlConn,model);
        }

        public  virtual Boolean AddNoReturn(String sqlConn, ModCodeFormType model)
        {
            return dal.AddNoReturn(sqlConn,model);
        }

        public  virtual Boolean Update(String sqlConn, ModCodeFormType model)
        {
            return dal.Update(sqlConn,model);
        }

        public  virtual Boolean Delete(String sqlConn, Int32 id)
        {
            return dal.Delete(sqlConn,id);
        }

        /// <summary>
        /// No null check here; the caller gets whatever the data layer returns for the id.
        /// </summary>
        public  virtual ModCodeFormType GetModel(String sqlConn, Int32 id)
        {
            return dal.GetModel(sqlConn,id);
        }

    }
}
