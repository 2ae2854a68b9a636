/*
 * Abstract business-layer class for ModCoInfo records. Its add, update, delete and fetch methods
 * pass their arguments unchanged to a data-layer object held in a field. A static factory hands
 * out new objects of the Bll.HisCfg.BllCoInfo type.
 */
using System;
using Dal.Base.HisCfg;
using Dal.HisCfg;
using Model.DB.HisCfg;

namespace Bll.Base.HisCfg
{
    public abstract class BllCoInfo : BaseBll
    {
        /// <summary>
        /// Set by its initializer before the constructor body runs, from the data layer's static
        /// Instance(); readonly afterwards.
        /// </summary>
        protected readonly Dal.HisCfg.DalCoInfo dal = Dal.Base.HisCfg.DalCoInfo.Instance();

        public BllCoInfo()
        {
        }

        /// <summary>
        /// Creates a fresh object on every call, so two calls never return the same instance.
        /// </summary>
        public static Bll.HisCfg.BllCoInfo Instance()
        {
            return new Bll.HisCfg.BllCoInfo();
        }


        public  virtual Int32 Add(String sqlConn, ModCoInfo model)
        {
            return dal.Add(sqlConn,model);
        }

        public  virtual Boolean AddNoReturn(String sqlConn, ModCoInfo model)
        {
            return dal.AddNoReturn(sqlConn,model);
        }


        public  virtual Boolean Update(String sqlConn, ModCoInfo model)
        {
            return dal.Update(sqlConn,model);
        }

        public  virtual Boolean Delete(String sqlConn, Int32 id)
        {
            return dal.Delete(sqlConn,id);
        }

        public  virtual ModCoInfo GetModel(String sqlConn, Int32 id)
        {
            return dal.GetModel(sqlConn,id);
        }
    }
}
