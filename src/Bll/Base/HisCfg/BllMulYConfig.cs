/*
 * Business-layer class offering only Update and a list query for ModMulYConfig, each forwarded
 * unchanged to a data-layer object; it is not abstract, so it can be created directly.
 */
using System;
using System.Data;
using Dal.Base.HisCfg;
using Dal.HisCfg;
using Model.DB.HisCfg;


namespace Bll.Base.HisCfg
{
    public class BllMulYConfig : BaseBll
    {
        protected readonly Dal.HisCfg.DalMulYConfig dal = Dal.Base.HisCfg.DalMulYConfig.Instance();

   

        public  virtual Boolean Update(String sqlConn, ModMulYConfig model)
        {
            return dal.Update(sqlConn,model);
        }

        public DataTable GetSelectList(String sqlConn, Int32 top, String col, String where, String orderby)
        {
            return dal.GetSelectList(sqlConn,top,col,where,orderby);
        }
    }
}
