/*
 * Database-backed IDBAdapter for meters. It loads meter definitions into Meter objects, attaches
 * history-read progress to them, creates and registers each meter's .mdb storage files, and
 * forwards save and time-range queries. GetAllMeters runs first, then GetReadHisInfo sets
 * ModReadHis and drops finished meters. CreatDB reads ModReadHis.ReadState on every remaining
 * meter, so it runs after that and before any save call. Each new file is a copy of a template
 * under the startup path, named by the first free four-digit number and recorded in the meter
 * config database with state 1 (history) or 2 (real-time).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Meter;
using Device;
using System.Data;
using Model.DB.ProjectCfg;
using Bll.ProjectCfg;
using General;
using XMLConfig = General.XMLConfig;
using Model.DB;
using Assistant;
using Model.DB.MeterCfg;
using Bll.MeterCfg;
using System.Data.OleDb;

namespace DBAccess
{
    public class MeterStrategy : IDBAdapter
    {
        private int top = 0;
        private string col = "*";
        private string where = "";


        /// <summary>
        /// 创建仪表对象
        /// </summary>
        /// <returns></returns>
        public bool GetAllMeters(string proPath, string HisConfigPath, ref List<Meter> meterList, DataTable dt)
        {
            // Each DeviceInfo returned becomes one controller through
            // MeterInfoAdapter.AddNewControler, which receives meterList itself. The returned
            // Meter is not used, and the method reports true however many rows came back.
            List<DeviceInfo> mt = BllViewModMeterInfo.Instance().GetSelectList(proPath, HisConfigPath, top, col, where, "id", dt);
            MeterInfoAdapter mia = new MeterInfoAdapter();

            foreach (DeviceInfo info in mt)
            {
                Meter meter = mia.AddNewControler(meterList, info);
            }
            return true;
        }

        /// <summary>
        /// 获取历史数据存储信息
        /// </summary>
        /// <returns></returns>
        public bool GetReadHisInfo(string proPath, List<Meter> meterList, DataTable dt)
        {
            // The index i of the matching dt row is also used to pick the Meter, so meterList and
            // dt must be in the same order. Both are trimmed together below to keep them aligned.
            List<ModReadHis> list = BllReadHis.Instance().ListReadInfo(HIS_DB.GetSqlConn(proPath), dt);
            foreach (ModReadHis temp in list)
            {
                //给仪表赋历史存储信息
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Both ids pass through Convert.ToInt16, so an id above 32767 throws
                    // OverflowException rather than just failing to match.
                    if (Convert.ToInt16(dt.Rows[i]["Id"]) == Convert.ToInt16(temp.RecID))
                    {
                        meterList[i].ModReadHis = temp;
                        // Channels still to read. For example, ChNumber 8 and CurrentChl 3 give
                        // HisChlNum 5.
                        meterList[i].HisChlNum = meterList[i].ModReadHis.ChNumber - temp.CurrentChl;
                        //判断前次读历史完成时的标志
                        if (meterList[i].ModReadHis.Percent == (double)100)
                        {
                            // A history read at 100 percent is complete, so the meter and its row
                            // both leave the working set. The break then ends the scan before it
                            // can step past the shortened lists.
                            meterList.RemoveAt(i);
                            dt.Rows.RemoveAt(i);
                        }
                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 创建获取仪表数据存储
        /// </summary>
        /// <param name="meterList"></param>
        /// <returns></returns>
        public bool CreatDB(string StartUp, string proPath, List<Meter> meterList)
        {
            // These are declared outside the loop and are overwritten in turn by the history and
            // real-time steps. Whichever step ran last decides which file the final key and table
            // creation targets.
            string meterDBName = string.Empty;
            string meterDBPath = string.Empty;
            string meterDBDiscPath = string.Empty;
            //逐台仪表创建该仪表的数据库，分为历史库和实时库
            for (int i = 0; i < meterList.Count; i++)
            {
                string MainMeterPath = meterList[i].controlerInfo.MeterDBPath == null ? "" : meterList[i].controlerInfo.MeterDBPath;
                if (XMLConfig.Instance.controlerPara.HISCommEnable == (short)1)
                {
                    // ReadState 0 copies a fresh numbered file. Any other state reuses the newest
                    // record name from the meter config database and rebuilds the same path shape
                    // from it.
                    if (meterList[i].ModReadHis.ReadState == 0)
                    {
                        //寻找未被占用的数据库名，建立新的数据库
                        if (!GetMeterDBPath(MainMeterPath, ref meterDBPath, ref meterDBDiscPath, ref meterDBName)) return false;
                        //从临时数据库里拷贝数据库文件为仪表数据库文件
                        CopyMeterDBToFile(StartUp, meterDBPath, true);
                    }
                    else
                    {
                        //获取最后一次插入的历史数据表
                        System.Data.DataTable MaxMeterDBTbl = BllMeDataMain.Instance().GetRecordName(Model.DB.HIS_DB.GetSqlConn(MainMeterPath + HIS_DB.METER_CONFIG_PATH));
                        // Takes the first column of the first row. An empty result throws here, so
                        // a resumed meter needs at least one recorded database.
                        meterDBName = MaxMeterDBTbl.Rows[0].ItemArray[0].ToString();
                        meterDBDiscPath = "\\" + meterDBName + FILE_BACK.MDB;
                        meterDBPath = MainMeterPath + meterDBDiscPath;

                    }
                    // AddMeterDBInfo also sets MeDBInfoId. If real-time storage is enabled too,
                    // the block below replaces these fields and that id with the real-time file's
                    // values.
                    meterList[i].controlerInfo.MeterDBPath = meterDBPath;
                    meterList[i].controlerInfo.MeterDBName = meterDBName;
                    meterList[i].controlerInfo.ProPath = proPath;
                    //记录新建的*.mdb文件位置信息到meter_config.mdb
                    AddMeterDBInfo(MainMeterPath, meterDBName, meterDBPath, meterDBDiscPath, meterList[i]);
                }

                if (XMLConfig.Instance.controlerPara.RTCommEnable == (short)1)
                {
                    // meterDBPath still holds the history file at this point. Its key row and data
                    // table must be created before GetRTMeterDBPath overwrites the shared
                    // variables.
                    if (XMLConfig.Instance.controlerPara.HISCommEnable == (short)1 && meterList[i].ModReadHis.ReadState == 0)
                    {
                        //创建历史库KEY表
                        InsertDBKey(meterDBPath);

                        //创建历史库仪表数据表单
                        BllPubOperate.Instance().CreateMeterDBTbl(Model.DB.HIS_DB.GetSqlConn(meterDBPath), 0, meterDBName);
                    }
                    //寻找未被占用的数据库名，建立新的数据库
                    if (!GetRTMeterDBPath(MainMeterPath, ref meterDBPath, ref meterDBDiscPath, ref meterDBName)) return false;
                    //从临时数据库里拷贝数据库文件为仪表数据库文件
                    CopyMeterDBToFile(StartUp, meterDBPath, true);

                    meterList[i].controlerInfo.MeterDBPath = meterDBPath;
                    meterList[i].controlerInfo.MeterDBName = meterDBName;
                    meterList[i].controlerInfo.ProPath = proPath;
                    //记录新建的*.mdb文件位置信息到meter_config.mdb
                    AddRTMeterDBInfo(MainMeterPath, meterDBName, meterDBPath, meterDBDiscPath, meterList[i]);
                }

                // Targets the last file assigned: the real-time file when RTCommEnable is 1,
                // otherwise the history file. With both enabled and ReadState 0, each new file
                // therefore gets one key row and one data table.
                if (meterList[i].ModReadHis.ReadState == 0)
                {
                    //创建KEY表
                    InsertDBKey(meterDBPath);

                    //创建新的仪表数据表单
                    BllPubOperate.Instance().CreateMeterDBTbl(Model.DB.HIS_DB.GetSqlConn(meterDBPath), 0, meterDBName);
                }

            }
            return true;
        }

        /// <summary>
        /// 插入DB锁KEY
        /// </summary>
        /// <param name="meterDBPath"></param>
        public void InsertDBKey(string meterDBPath)
        {
            ModDBKey dBKey = new ModDBKey();
            dBKey.Id = 0;
            dBKey.KeyCode = CharDeal.GenerateCheckCode(KEY_HIS.RANDOM_METER_DB_LENGTH);
            dBKey.CreateTime = DateTime.Now;
            BllDBKey.Instance().AddNoReturn(Model.DB.HIS_DB.GetSqlConn(meterDBPath), dBKey);
        }

        /// <summary>
        /// 创建仪表数据库存储位置信息
        /// </summary>
        /// <param name="meterDBName">仪表数据表名称</param>
        /// <param name="MeterDBPath">绝对路径</param>
        /// <param name="meterDBDiscPath">库盘符相对路径</param>
        public void AddMeterDBInfo(string path, string meterDBName, string MeterDBPath, string meterDBDiscPath, Meter meter)
        {
            ModMeDBInfo meDbInfo = new ModMeDBInfo();
            meDbInfo.DBName = meterDBName;
            meDbInfo.DBAbsPath = MeterDBPath;
            meDbInfo.DBDiscPath = meterDBDiscPath;
            meDbInfo.DBKey = CharDeal.GenerateCheckCode(KEY_HIS.RANDOM_METER_LENGTH);
            // State 1 marks a history file. AddRTMeterDBInfo writes the same record with state 2.
            meDbInfo.DBState = 1;
            BllMeDBInfo.Instance().AddNoReturn(Model.DB.HIS_DB.GetSqlConn(path + HIS_DB.METER_CONFIG_PATH), meDbInfo);

            // The new record's id is read back as the table's largest id. This only holds if no
            // other insert reaches that table between the two calls.
            meter.MeDBInfoId = BllMeDBInfo.Instance().GetMaxID(Model.DB.HIS_DB.GetSqlConn(path + HIS_DB.METER_CONFIG_PATH));
        }
        public void AddRTMeterDBInfo(string path, string meterDBName, string MeterDBPath, string meterDBDiscPath, Meter meter)
        {
            ModMeDBInfo meDbInfo = new ModMeDBInfo();
            meDbInfo.DBName = meterDBName;
            meDbInfo.DBAbsPath = MeterDBPath;
            meDbInfo.DBDiscPath = meterDBDiscPath;
            meDbInfo.DBKey = CharDeal.GenerateCheckCode(KEY_HIS.RANDOM_METER_LENGTH);
            meDbInfo.DBState = 2;
            BllMeDBInfo.Instance().AddNoReturn(Model.DB.HIS_DB.GetSqlConn(path + HIS_DB.METER_CONFIG_PATH), meDbInfo);

            meter.MeDBInfoId = BllMeDBInfo.Instance().GetMaxID(Model.DB.HIS_DB.GetSqlConn(path + HIS_DB.METER_CONFIG_PATH));
        }

        /// <summary>
        /// 寻找未被占用的存储库编码
        /// </summary>
        /// <param name="meterDBName"></param>
        /// <param name="meterDBPath"></param>
        /// <returns></returns>
        public static bool GetMeterDBPath(string mainMeterPath, ref string meterDBPath, ref string meterDBDiscPath, ref string meterDBName)
        {
            int i = 1;
            do
            {
                // A candidate name is the prefix plus a zero-padded counter, so i = 1 gives prefix
                // + "0001". The path is mainMeterPath, a backslash, the name and FILE_BACK.MDB.
                meterDBName = HIS_DB.METER_DB_CODE + i.ToString().PadLeft(4, '0');
                meterDBDiscPath = "\\" + meterDBName + FILE_BACK.MDB;
                meterDBPath = mainMeterPath + meterDBDiscPath;
                i++;
            } while (System.IO.File.Exists(meterDBPath) && i < 10000);
            if (i >= 10000) return false;
            return true;
        }

        /// <summary>
        /// 寻找未被占用的存储库编码
        /// </summary>
        /// <param name="meterDBName"></param>
        /// <param name="meterDBPath"></param>
        /// <returns></returns>
        public static bool GetRTMeterDBPath(string mainMeterPath, ref string meterDBPath, ref string meterDBDiscPath, ref string meterDBName)
        {
            int i = 1;
            do
            {
                // Same search with the RT_METER_DB_CODE prefix, so history and real-time files are
                // numbered independently.
                meterDBName = HIS_DB.RT_METER_DB_CODE + i.ToString().PadLeft(4, '0');
                meterDBDiscPath = "\\" + meterDBName + FILE_BACK.MDB;
                meterDBPath = mainMeterPath + meterDBDiscPath;
                i++;
            } while (System.IO.File.Exists(meterDBPath) && i < 10000);
            if (i >= 10000) return false;
            return true;
        }

        public static void CopyMeterDBToFile(string StartUp, string TargetFile, bool isOverWrite)
        {
            string MeterDBFilePath = StartUp + Model.DB.HIS_DB.DB_TP_PATH + Model.DB.HIS_DB.METER_DB_PATH;
            // File.Copy overwrites the target when isOverWrite is true and throws if the template
            // file is missing.
            System.IO.File.Copy(MeterDBFilePath, TargetFile, isOverWrite);
        }

        //insert data into file from ado command instance
        public bool SaveRTData(OleDbCommand MyCom, Meter meter, string meterDBPath, string meterDBName)
        {
            MeterDBSave.Instance.SaveRTData(MyCom, meter, meterDBPath, meterDBName);
            return true;
        }

        public bool SaveRTData(ADODB.Recordset rs, OleDbCommand MyCom, Meter meter, string saveTblName)
        {
            // Both ADO overloads, real-time and history, go through this same InsertDataADO call;
            // only the table name passed in differs.
            MeterDBSave.Instance.InsertDataADO(rs, MyCom, meter, saveTblName);
            return true;
        }

        public bool SaveHisData(OleDbCommand MyCom, Meter meter, string meterDBPath, string meterDBName)
        {
            MeterDBSave.Instance.SaveHISData(MyCom, meter, meterDBPath, meterDBName);
            return true;
        }

        public bool SaveHisData(ADODB.Recordset rs, OleDbCommand MyCom, Meter meter, string saveTblName)
        {
            MeterDBSave.Instance.InsertDataADO(rs, MyCom, meter, saveTblName);
            return true;
        }

        public DateTime GetStartTime(OleDbCommand MyCom, string meterDBName)
        {
            MyCom.CommandText = null;
            // Doubling every ] keeps the table name inside one bracketed identifier. Ascending id
            // picks the first stored row.
            MyCom.CommandText = "select top 1 Time from [" + meterDBName.Replace("]", "]]") + "] order by id";
            // The query runs twice, once to test and once to convert. An empty table makes
            // ExecuteScalar return null, which passes this test, and Convert.ToDateTime(null)
            // gives DateTime.MinValue. So an empty table and a null Time both yield MinValue.
            if (MyCom.ExecuteScalar() != DBNull.Value)
            {
                return Convert.ToDateTime(MyCom.ExecuteScalar());
            }
            else
            {
                return DateTime.MinValue;
            }
        }

        public DateTime GetEndTime(OleDbCommand MyCom, string meterDBName)
        {
            MyCom.CommandText = null;
            MyCom.CommandText = "select top 1 Time from [" + meterDBName.Replace("]", "]]") + "] order by id desc";
            if (MyCom.ExecuteScalar() != DBNull.Value)
            {
                return Convert.ToDateTime(MyCom.ExecuteScalar());
            }
            else
            {
                return DateTime.MinValue;
            }
        }
    }
}
