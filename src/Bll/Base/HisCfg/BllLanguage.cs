/*
 * Abstract business-layer class for ModLanguage records. Add, AddNoReturn, Update, Delete and
 * GetModel each forward unchanged to a data-layer object held in a field and return its result.
 * The static Instance() builds a new Bll.HisCfg.BllLanguage every call.
 */
using System;
using Dal.Base.HisCfg;
using Dal.HisCfg;
using Model.DB.HisCfg;


namespace Bll.Base.HisCfg
{
    public abstract class BllLanguage : BaseBll
    {
        /// <summary>
        /// Set from the data layer's static Instance() when each object is constructed; readonly
        /// afterwards.
        /// </summary>
        protected readonly Dal.HisCfg.DalLanguage dal = Dal.Base.HisCfg.DalLanguage.Instance();

        public BllLanguage()
        {
        }

        public static Bll.HisCfg.BllLanguage Instance()
        {
            return new Bll.HisCfg.BllLanguage();
        }


        /// <summary>
        /// Returns the data layer's Int32, while AddNoReturn returns only a Boolean.
        /// </summary>
        public  virtual Int32 Add(String sqlConn, ModLanguage model)
        {
            return dal.Add(sqlConn,model);
        }


        public  virtual Boolean AddNoReturn(String sqlConn, ModLanguage model)
        {
            return dal.AddNoReturn(sqlConn, model);
        }

        public  virtual Boolean Update(String sqlConn, ModLanguage model)
        {
            return dal.Update(sqlConn, model);
        }

        public  virtual Boolean Delete(String sqlConn, Int32 id)
        {
            return dal.Delete(sqlConn,id);
        }

        public  virtual ModLanguage GetModel(String sqlConn, Int32 id)
        {
            return dal.GetModel(sqlConn,id);
        }


    }
}
