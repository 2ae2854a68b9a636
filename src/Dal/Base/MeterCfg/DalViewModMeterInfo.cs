/*
 * Builds DeviceInfo lists for the meters of a project. The caller supplies a DataTable whose
 * DBName column names one subfolder per meter under the project path, each holding a
 * MeterConfig.mdb. For each folder, the first matching MeterInfo row is read from that database.
 * Its lookup ids are then resolved to display names by a query against the database whose path is
 * given as HisConfigPath. FillContorlInfo merges the raw meter row and the resolved names into a
 * ViewModMeterInfo wrapped in a DeviceInfo. Folders with no matching meter or no matching lookup
 * row are skipped rather than reported.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.OleDb;
using Model.DB;
using Model.DB.MeterCfg;
using Model.Meter;
namespace Dal.Base.MeterCfg
{
    /// <summary>
    /// 数据访问类:ViewModMeterInfo
    /// </summary>
    public abstract class DalViewModMeterInfo : MeterCfgBase
    {
        #region 构造
        public DalViewModMeterInfo()
        {
        }
        /// <param name="eSqlConnType">[BaseData/MeterCfg/HisCfg]对应数据库</param>
        public DalViewModMeterInfo(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }
        #endregion

        /// <summary>
        /// 新建实例
        /// </summary>
        public static Dal.MeterCfg.DalViewModMeterInfo Instance()
        {
            return new Dal.MeterCfg.DalViewModMeterInfo();
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="proPath">项目路径</param>
        /// <param name="HisConfigPath">基础数据库路径</param>
        /// <param name="top">查询条数，小于等于0时不使用该筛选，为全部条件</param>
        /// <param name="col">查询列，为null时，表示为*(全部列)</param>
        /// <param name="where">筛选条件</param>
        /// <param name="orderby">排序</param>
        /// <returns>返回一个DataTable对象</returns>
        public List<DeviceInfo> GetSelectList(string proPath, string HisConfigPath, int top, string col, string where, string orderby, DataTable dt)
        {
            List<DeviceInfo> lstDevInfo = new List<DeviceInfo>();

            // Connection string for the history configuration database, formed by appending its
            // path to the default Access connection prefix.
            string hisConnPath = HIS_DB.ACCESS_DB_DEFCONN + HisConfigPath;

            string tabString = "[;database=" + HisConfigPath + "]";

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The Jet bracket form names the meter database file inside the FROM clause; for
                // proPath "D:\Proj" and DBName "M1" it reads
                // "[;database=D:\Proj\M1\MeterConfig.mdb]".
                string sqlPath = "[;database=" + proPath + "\\" + dt.Rows[i]["DBName"]?.ToString() + "\\MeterConfig.mdb]";
                string connPath = HIS_DB.ACCESS_DB_DEFCONN + proPath + "\\" +
                    dt.Rows[i]["DBName"]?.ToString() + "\\MeterConfig.mdb";

                // Only active meters (MeterState 1) with a CommRednyId other than -1 are taken
                // here.
                string sql1 = "SELECT * FROM " + sqlPath + ".MeterInfo where MeterInfo.MeterState=1 and MeterInfo.CommRednyId <> -1";
                DataTable tbl1 = ExecuteDataset(connPath, sql1).Tables[0];
                // A folder with no qualifying meter adds nothing to the result.
                if (tbl1.Rows.Count == 0)
                {
                    continue;
                }

                // Cross-joins the lookup tables and filters each by the id stored in the first
                // meter row, so the result holds the matching name from every table; if any id has
                // no match, no rows come back.
                string sql2 = "SELECT RecInfo.Name, RecInfo.Desc, StopBitType.StopBitName, BaudRateType.BaudRateName, CommType.CommTypeName, " +
                              "CommPortNoType.CommPortNoName, DataBitsType.DataBitsName, ParityType.ParityName FROM RecInfo, BaudRateType, CommPortNoType, " +
                              "ParityType, DataBitsType, CommType, StopBitType WHERE (((StopBitType.TypeId)=" + tbl1.Rows[0]["StopBitId"]?.ToString() + ") AND " +
                              "((BaudRateType.TypeId)=" + tbl1.Rows[0]["BaudRateId"]?.ToString() + ") AND ((CommType.TypeId)=" + tbl1.Rows[0]["CommTypeId"]?.ToString()
                                           + ") AND ((ParityType.TypeId)=" + tbl1.Rows[0]["ParityId"]?.ToString() + ") AND ((CommPortNoType.TypeId)="
                                           + tbl1.Rows[0]["CommPortNoId"]?.ToString() + ") AND ((DataBitsType.TypeId)=" + tbl1.Rows[0]["DataBitsId"]?.ToString() + ") " +
                                           "AND ((RecInfo.Id)=" + tbl1.Rows[0]["RecInfoId"]?.ToString() + "))";
                DataTable tbl2 = ExecuteDataset(hisConnPath, sql2).Tables[0];
                // Lookup ids that resolve to nothing make this meter folder be skipped.
                if (tbl2.Rows.Count == 0)
                {
                    continue;
                }
                DeviceInfo info = FillContorlInfo(tbl1, tbl2);
                // For proPath "D:\Proj" and DBName "M1", MeterDBPath is "D:\Proj\M1" and
                // MeterCustomName is "M1".
                info.MeterDBPath = proPath + "\\" + dt.Rows[i]["DBName"]?.ToString();
                info.MeterCustomName = dt.Rows[i]["DBName"].ToString();


                if (info != null)
                {
                    lstDevInfo.Add(info);
                }
            }


            return lstDevInfo;
        }

        /// <summary>
        /// 拿到所有的电表集合
        /// </summary>
        /// <param name="proPath">项目路径</param>
        /// <param name="HisConfigPath">基础数据库路径</param>
        /// <param name="top">查询条数，小于等于0时不使用该筛选，为全部条件</param>
        /// <param name="col">查询列，为null时，表示为*(全部列)</param>
        /// <param name="where">筛选条件</param>
        /// <param name="orderby">排序</param>
        /// <returns>返回一个DataTable对象</returns>
        public List<DeviceInfo> GetAllMeterList(string proPath, string HisConfigPath, 
                                                int top, string col, string where, string orderby, DataTable dt)
        {
            List<DeviceInfo> lstDevInfo = new List<DeviceInfo>();

            string hisConnPath = HIS_DB.ACCESS_DB_DEFCONN + HisConfigPath;

            string tabString = "[;database=" + HisConfigPath + "]";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string sqlPath = "[;database=" + proPath + "\\" + dt.Rows[i]["DBName"]?.ToString() + "\\MeterConfig.mdb]";
                string connPath = HIS_DB.ACCESS_DB_DEFCONN + proPath + "\\" +
                    dt.Rows[i]["DBName"]?.ToString() + "\\MeterConfig.mdb";

                // Unlike GetSelectList, this accepts meters in state 0 or 1 and does not filter on
                // CommRednyId.
                string sql1 = "SELECT * FROM " + sqlPath + ".MeterInfo where MeterInfo.MeterState=1 or MeterInfo.MeterState=0";
                DataTable tbl1 = ExecuteDataset(connPath, sql1).Tables[0];
                // Treats a null table and an empty one the same way, by skipping the folder.
                if (tbl1 == null || tbl1.Rows.Count == 0)
                {
                    continue;
                }
                string sql2 = "SELECT RecInfo.Name, RecInfo.Desc, StopBitType.StopBitName, BaudRateType.BaudRateName, CommType.CommTypeName, " +
                              "CommPortNoType.CommPortNoName, DataBitsType.DataBitsName, ParityType.ParityName FROM RecInfo, BaudRateType, CommPortNoType, " +
                              "ParityType, DataBitsType, CommType, StopBitType WHERE (((StopBitType.TypeId)=" + tbl1.Rows[0]["StopBitId"]?.ToString() + ") AND " +
                              "((BaudRateType.TypeId)=" + tbl1.Rows[0]["BaudRateId"]?.ToString() + ") AND ((CommType.TypeId)=" + tbl1.Rows[0]["CommTypeId"]?.ToString()
                                           + ") AND ((ParityType.TypeId)=" + tbl1.Rows[0]["ParityId"]?.ToString() + ") AND ((CommPortNoType.TypeId)="
                                           + tbl1.Rows[0]["CommPortNoId"]?.ToString() + ") AND ((DataBitsType.TypeId)=" + tbl1.Rows[0]["DataBitsId"]?.ToString() + ") " +
                                           "AND ((RecInfo.Id)=" + tbl1.Rows[0]["RecInfoId"]?.ToString() + "))";
                // Resolves the first meter row's lookup ids against the HisConfigPath database,
                // using the same cross-join as GetSelectList.
                DataTable tbl2 = ExecuteDataset(hisConnPath, sql2).Tables[0];
                if (tbl2 == null || tbl2.Rows.Count == 0)
                {
                    continue;
                }
                DeviceInfo info = FillContorlInfo(tbl1, tbl2);
                info.MeterDBPath = proPath + "\\" + dt.Rows[i]["DBName"]?.ToString();
                info.MeterCustomName = dt.Rows[i]["DBName"].ToString();

                if (info != null)
                {
                    lstDevInfo.Add(info);
                }
            }
            return lstDevInfo;
        }

        /// <summary>
        /// Reads only row 0 of both tables: raw ids, ports and timings come from the meter row in
        /// table, and display names come from the lookup row in tableValue. Convert.ToInt16 throws
        /// InvalidCastException on DBNull and OverflowException beyond the 16-bit range, and
        /// RBusPort must fit 0..65535.
        /// </summary>
        public DeviceInfo FillContorlInfo(DataTable table, DataTable tableValue)
        {
            DeviceInfo deviceInfo = new DeviceInfo();
            ViewModMeterInfo controlInfo = new ViewModMeterInfo();

            controlInfo.Id = Convert.ToInt16(table.Rows[0]["id"]);
            controlInfo.BaudRateName = tableValue.Rows[0]["BaudRateName"].ToString().Trim();
            controlInfo.CommPortNoName = tableValue.Rows[0]["CommPortNoName"].ToString().Trim();
            controlInfo.CommRednyId = Convert.ToInt16(table.Rows[0]["CommRednyId"]);
            controlInfo.CommType = tableValue.Rows[0]["CommTypeName"].ToString().Trim();
            controlInfo.DataBitsName = tableValue.Rows[0]["DataBitsName"].ToString().Trim();
            controlInfo.IPAddress = table.Rows[0]["IPAddress"].ToString().Trim();
            // MeterName and RecInfoName are both filled from the RecInfo Name column.
            controlInfo.MeterName = tableValue.Rows[0]["Name"].ToString().Trim();
            controlInfo.MeterState = Convert.ToInt16(table.Rows[0]["MeterState"]);
            controlInfo.ModbusPort = Convert.ToInt32(table.Rows[0]["ModbusPort"]);
            controlInfo.RBusPort = Convert.ToUInt16(table.Rows[0]["RBusPort"]);
            controlInfo.RecAddress = Convert.ToInt16(table.Rows[0]["RecAddress"]);
            controlInfo.RecInfoName = tableValue.Rows[0]["Name"].ToString().Trim();
            controlInfo.StopBitName = tableValue.Rows[0]["StopBitName"].ToString().Trim();

            controlInfo.ParityTypeId = Convert.ToInt16(table.Rows[0]["ParityId"]);
            controlInfo.ChNumber = Convert.ToInt16(table.Rows[0]["ChNumber"]);
            controlInfo.CommTypeId = Convert.ToInt16(table.Rows[0]["CommTypeId"]);
            controlInfo.DefSample = Convert.ToInt16(table.Rows[0]["DefSample"]);
            controlInfo.DelayTime = Convert.ToInt16(table.Rows[0]["DelayTime"]);
            controlInfo.ReSendTime = Convert.ToInt16(table.Rows[0]["ReSendTime"]);
            controlInfo.RealDataDelay = Convert.ToInt16(table.Rows[0]["RealDataDelay"]);
            controlInfo.Desc = tableValue.Rows[0]["Desc"].ToString().Trim();

            // The merged view model is exposed through DeviceInfo.viewModMeterInfo; the list
            // methods then set the path and name fields on it.
            deviceInfo.viewModMeterInfo = controlInfo;
            return deviceInfo;
        }
    }
}
