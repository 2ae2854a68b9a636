/*
 * Collects read-info records from several databases and allows updates through a DalMeteReadInfo
 * object. ListReadInfo walks each row of a DataTable, builds a connection string from a base
 * string, the row's DBName value and HIS_DB.METER_CONFIG_PATH, and reads the record with id 1 from
 * each. Rows that yield no model are skipped. Instance builds a new Bll.MeterCfg.BllMeteReadInfo
 * on each call.
 */
using System.Data;
using System.Collections.Generic;
using Dal.MeterCfg;
using Model.DB;
namespace Bll.Base.MeterCfg
{
    /// <summary>
    /// BllMeteReadInfo分类汇总
    /// </summary>
    public abstract class BllMeteReadInfo : BaseBll
    {
        protected readonly DalMeteReadInfo dal = DalMeteReadInfo.Instance();
        public BllMeteReadInfo()
        {
        }
        public static Bll.MeterCfg.BllMeteReadInfo Instance()
        {
            return new Bll.MeterCfg.BllMeteReadInfo();
        }
        #region Add Update Delete

        /// <summary>
        /// 调用dal更新方法
        /// </summary>       
        public virtual bool Update(string sqlConn, Model.DB.Meter.ModMeteReadInfo model)
        {

            return dal.Update(sqlConn, model);
        }

        #endregion Add Update Delete
        public System.Collections.Generic.List<Model.DB.Meter.ModMeteReadInfo> ListReadInfo(string Constrtemp, System.Data.DataTable dtRec)
        {
            System.Collections.Generic.List<Model.DB.Meter.ModMeteReadInfo> lstReadIfo = new System.Collections.Generic.List<Model.DB.Meter.ModMeteReadInfo>();
            Model.DB.Meter.ModMeteReadInfo _modReadIfo = null;
            if (dtRec != null)
            {
                for (int i = 0; i < dtRec.Rows.Count; i++)
                {
                    // For a base of C:\proj and a DBName of A, the string passed is C:\proj\A
                    // followed by METER_CONFIG_PATH; the verbatim @"\" is a single backslash, and
                    // dtRec must have a DBName column.
                    _modReadIfo = dal.GetModel(Constrtemp + @"\" + dtRec.Rows[i]["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH, 1);
                    if (_modReadIfo != null)
                    {
                        lstReadIfo.Add(_modReadIfo);
                    }
                }
                return lstReadIfo;
            }
            else
            {
                // A null table gives null, while an empty table gives an empty list from the
                // branch above, so callers must handle both.
                return null;
            }
        }
    }
}
