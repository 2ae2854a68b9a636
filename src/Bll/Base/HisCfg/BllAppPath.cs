/*
 * Business-layer class that passes ModAppPath adds and deletes straight to a data-layer object and
 * returns its Boolean result unchanged.
 */
using System;
using Dal.Base.HisCfg;
using Dal.HisCfg;
using Model.DB.HisCfg;

namespace Bll.Base.HisCfg
{
    public class BllAppPath:BaseBll
    {
        protected readonly Dal.HisCfg.DalAppPath dal = Dal.Base.HisCfg.DalAppPath.Instance();
        public  virtual bool AddNoReturn(String sqlConn, ModAppPath model)
        {
            return dal.AddNoReturn(sqlConn,model);
        }

        /// <summary>
        /// Only the connection string is passed, so which rows are removed is decided entirely by
        /// the data layer.
        /// </summary>
        public  virtual bool Delete(String sqlConn)
        {
            return dal.Delete(sqlConn);
        }

    }
}
