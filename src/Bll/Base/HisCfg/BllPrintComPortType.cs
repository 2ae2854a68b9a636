/*
 * Abstract business-layer class for ModPrintComPortType records. Add, AddNoReturn, Update, Delete
 * and GetModel each pass their arguments unchanged to a data-layer object held in a field. The
 * static Instance() returns a new Bll.HisCfg.BllPrintComPortType on each call.
 */
using System;
using Dal.Base.HisCfg;
using Dal.HisCfg;
using Model.DB.HisCfg;


namespace Bll.Base.HisCfg
{
    public abstract class BllPrintComPortType : BaseBll
    {
        /// <summary>
        /// Initialized from the data layer's static Instance() before the constructor body runs;
        /// cannot be reassigned.
        /// </summary>
        protected readonly Dal.HisCfg.DalPrintComPortType dal = Dal.Base.HisCfg.DalPrintComPortType.Instance();

        public BllPrintComPortType()
        {
        }

        public static Bll.HisCfg.BllPrintComPortType Instance()
        {
            return new Bll.HisCfg.BllPrintComPortType();
        }


        /// <summary>
        /// Returns the data layer's Int32; AddNoReturn is the Boolean-only variant.
        /// </summary>
        public  virtual Int32 Add(String sqlConn, ModPrintComPortType model)
        {
            return dal.Add(sqlConn, model);
        }

        public  virtual Boolean AddNoReturn(String sqlConn, ModPrintComPortType model)
        {
            return dal.AddNoReturn(sqlConn,model);
        }

        public  virtual Boolean Update(String sqlConn, ModPrintComPortType model)
        {
            return dal.Update(sqlConn,model);
        }


        public  virtual Boolean Delete(String sqlConn, Int32 id)
        {
            return dal.Delete(sqlConn,id);
        }

        /// <summary>
        /// Returns the data layer's result for the id directly, with no null check here.
        /// </summary>
        public  virtual ModPrintComPortType GetModel(String sqlConn, Int32 id)
        {
            return dal.GetModel(sqlConn,id);
        }

    }
}
