/*
 * Abstract business-layer class for ModFileGetType records. Its add, update, delete and fetch
 * methods forward unchanged to a data-layer object held in a field and return its result. The
 * static Instance() creates a new Bll.HisCfg.BllFileGetType each time.
 */
using System;
using Dal.Base.HisCfg;
using Dal.HisCfg;
using Model.DB.HisCfg;


namespace Bll.Base.HisCfg
{
    public abstract class BllFileGetType : BaseBll
    {
        /// <summary>
        /// Obtained from the data layer's static Instance() as each object is built; cannot be
        /// replaced afterwards.
        /// </summary>
        protected readonly Dal.HisCfg.DalFileGetType dal = Dal.Base.HisCfg.DalFileGetType.Instance();

        public BllFileGetType()
        {
        }

        /// <summary>
        /// Every call returns a separate new object, not a shared one.
        /// </summary>
        public static Bll.HisCfg.BllFileGetType Instance()
        {
            return new Bll.HisCfg.BllFileGetType();
        }

        public  virtual Int32 Add(String sqlConn, ModFileGetType model)
        {
            return dal.Add(sqlConn,model);
        }

        public  virtual Boolean AddNoReturn(String sqlConn, ModFileGetType model)
        {
            return dal.AddNoReturn(sqlConn, model);
        }

        public  virtual Boolean Update(String sqlConn, ModFileGetType model)
        {
            return dal.Update(sqlConn,model);
        }

        public  virtual Boolean Delete(String sqlConn, Int32 id)
        {
            return dal.Delete(sqlConn,id);
        }

        /// <summary>
        /// No null check; callers receive whatever the data layer returns.
        /// </summary>
        public  virtual ModFileGetType GetModel(String sqlConn, Int32 id)
        {
            return dal.GetModel(sqlConn,id);
        }

 


    }
}
