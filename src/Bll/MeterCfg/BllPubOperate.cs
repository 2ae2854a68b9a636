/*
 * Checks for and creates meter data tables, and writes historical samples into them either through
 * an OleDbCommand via the data layer or by adding rows to an ADODB Recordset. Each insert method
 * fills the DataSave object the caller passes in. Sample methods advance its Id, take the
 * timestamp from the first channel's sample at index iHISNum (or from a DataRow's Time column),
 * and take one value per channel up to ChanCount. Break methods reuse the stored timestamp and put
 * DEF_VALUE.BREAK_AREA in every channel. The remaining methods forward to the inherited dal, and
 * getTblByViewMeDataMain first asks BllMeDataCfgDtl for a count.
 */
using System;
using System.Collections.Generic;
using Model.DB.MeterCfg;
using Dal.Base.MeterCfg;
using BasicFile.HISFile;
using System.Data;
using System.Data.OleDb;
using Model.DB;
using ADODB;

namespace Bll.MeterCfg
{
    /// <summary>
    /// 公共的BLL 调用 公共DAL层
    /// </summary>
   public class BllPubOperate : Bll.Base.MeterCfg.BllPubOperate
    {
        /// <summary>
        /// Holds the object that Instance returns; it is created on the first call and reused
        /// afterwards.
        /// </summary>
        private static BllPubOperate bllPubOperate;
        public BllPubOperate()
        {
        }

        public static BllPubOperate Instance()
        {
            if (bllPubOperate == null)
            {
                bllPubOperate = new BllPubOperate();
            }
            return bllPubOperate;
        }

        /// <summary>
        /// 检测表是否存在
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="tblName"></param>
        /// <returns></returns>
        public bool CheckTblIsExist(string sqlConn, string tblName)
        {
            return dal.CheckTblIsExist(sqlConn, tblName);
        }

        /// <summary>
        /// 创建数据库表[此处为：meterdb表 ]
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="iChanNum"></param>
        /// <returns></returns>
        public bool CreateMeterDBTbl(string sqlConn, int iChanNum, string saveTblName)
        {
            return dal.CreateMeterDBTbl(sqlConn, iChanNum, saveTblName);
        }
        /// <summary>
        /// 写入数据到数据库
        /// </summary>
        /// <param name="MyCom"></param>
        /// <param name="saveTblName"></param>
        /// <param name="data"></param>
        /// <param name="iHISNum"></param>
        /// <param name="dataSave"></param>
        /// <returns></returns>
        public bool InsertHISData(OleDbCommand MyCom, string saveTblName, BlockData data, uint iHISNum, DataSave dataSave)
        {
            // Id is advanced before the insert, so it stays advanced even if the data layer
            // reports failure or throws.
            dataSave.Id = dataSave.Id + 1;
            // The timestamp is read from channel 0 only, so all channels are treated as sharing
            // the time of sample iHISNum. The format keeps milliseconds, so a time 2.5 s after
            // noon is written as 12:00:02.500 after the date part.
            dataSave.HISDate = data.ChlData[0].HisData[iHISNum].Time.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // ChlData and dataSave.Values must hold at least ChanCount entries, and each channel
            // must have sample iHISNum, or indexing throws. With ChanCount 3 and iHISNum 10,
            // Values[0..2] receive sample 10 of channels 0 to 2.
            for (uint i = 0; i < dataSave.ChanCount; i++)
            {
                dataSave.Values[i] = data.ChlData[i].HisData[iHISNum].Value;
            }
            // The filled DataSave goes through the same data-layer InsertHDAData call that the HDA
            // overload below uses.
            return dal.InsertHDAData(MyCom, saveTblName, dataSave);
        }

        /// <summary>
        /// 写入数据到记录集
        /// </summary>
        /// <param name="rs"></param>
        /// <param name="objField"></param>
        /// <param name="data"></param>
        /// <param name="iHISNum"></param>
        /// <param name="dataSave"></param>
        /// <returns></returns>
        public bool InsertHISDataADO(Recordset rs, object[] objField, BlockData data, uint iHISNum, DataSave dataSave)
        {
            // Any exception is caught and the method then returns false.
            try
            {
                // Id is advanced first, so it stays advanced when a later step fails and false is
                // returned. Id is not written into the record itself.
                dataSave.Id = dataSave.Id + 1;
                // Slot 0 of the value array holds the timestamp, so channel i goes into slot i +
                // 1. objField must list the fields in that same order.
                int nColOff = 1;

                dataSave.HISDate = data.ChlData[0].HisData[iHISNum].Time.ToString("yyyy-MM-dd HH:mm:ss.fff");
                // With ChanCount 4, the array has 5 slots.
                object[] objValue = new object[dataSave.ChanCount + nColOff];
                objValue[0] = dataSave.HISDate;
                // 根据不同的小数点位数存储数据 当前解释 由于C3000的明细表、项目组、记录组、记录名格式化数据存储有时存数格式不是指定要求格式
                string sDecimalFormat = string.Empty;
                for (uint i = 0; i < dataSave.ChanCount; i++)
                {
                    // Channels marked SCIENTIFIC use G3, which keeps three significant digits. The
                    // others use F followed by the enum value's string form, which gives a
                    // fixed-point format when that string is a digit count.
                    sDecimalFormat = dataSave.ArrayDecimals[i] == DECIMAL_DIGITS.SCIENTIFIC ? "G3" : "F" + dataSave.ArrayDecimals[i].ToString();
                    // Formatting and then parsing rounds the value. Under F2, 3.14159 becomes
                    // 3.14. Under G3, 12345.678 becomes 1.23E+04 and so 12300. Both steps use the
                    // current culture, so the round trip stays consistent.
                    objValue[i + nColOff] = float.Parse(data.ChlData[i].HisData[iHISNum].Value.ToString(sDecimalFormat));
                }

                // AddNew adds one record, pairing the field list with the value array by position.
                rs.AddNew(objField, objValue);
            }
            catch { return false; }
            return true;
        }
        /// <summary>
        /// 写入数据到数据库
        /// </summary>
        /// <param name="MyCom"></param>
        /// <param name="saveTblName"></param>
        /// <param name="data"></param>
        /// <param name="iHISNum"></param>
        /// <param name="dataSave"></param>
        /// <returns></returns>
        public bool InsertHDAData(OleDbCommand MyCom, string saveTblName, BasicFile.HDAFile.BlockData data, uint iHISNum, DataSave dataSave)
        {
            // Follows the same steps as InsertHISData but for the HDA block type. It advances Id,
            // reads the time from channel 0, and copies one value per channel before the shared
            // data-layer insert.
            dataSave.Id = dataSave.Id + 1;
            dataSave.HISDate = data.ChlData[0].HisData[iHISNum].Time.ToString("yyyy-MM-dd HH:mm:ss.fff");
            for (uint i = 0; i < dataSave.ChanCount; i++)
            {
                dataSave.Values[i] = data.ChlData[i].HisData[iHISNum].Value;
            }
            return dal.InsertHDAData(MyCom, saveTblName, dataSave);
        }
        /// <summary>
        /// 写入数据到记录集
        /// </summary>
        /// <param name="rs"></param>
        /// <param name="objField"></param>
        /// <param name="data"></param>
        /// <param name="iHISNum"></param>
        /// <param name="dataSave"></param>
        /// <returns></returns>
        public bool InsertHDADataADO(Recordset rs, object[] objField, BasicFile.HDAFile.BlockData data, uint iHISNum, DataSave dataSave)
        {
            // Unlike InsertHISDataADO, this method has no try block. A bad index or a parse error
            // propagates to the caller, and true is returned only when every step succeeds.
            dataSave.Id = dataSave.Id + 1;
            int nColOff = 1;

            dataSave.HISDate = data.ChlData[0].HisData[iHISNum].Time.ToString("yyyy-MM-dd HH:mm:ss.fff");
            object[] objValue = new object[dataSave.ChanCount + nColOff];
            objValue[0] = dataSave.HISDate;
            // 根据不同的小数点位数存储数据 当前解释 由于C3000的明细表、项目组、记录组、记录名格式化数据存储有时存数格式不是指定要求格式
            string sDecimalFormat = string.Empty;
            for (uint i = 0; i < dataSave.ChanCount; i++)
            {
                // Rounds the same way as InsertHISDataADO: SCIENTIFIC channels use G3, and the
                // others use a fixed-point format built from the enum.
                sDecimalFormat = dataSave.ArrayDecimals[i] == DECIMAL_DIGITS.SCIENTIFIC ? "G3" : "F" + dataSave.ArrayDecimals[i].ToString();
                objValue[i + nColOff] = float.Parse(data.ChlData[i].HisData[iHISNum].Value.ToString(sDecimalFormat));
            }

            rs.AddNew(objField, objValue);

            return true;
        }
        /// <summary>
        /// 插入H3000 断电数据到数据库
        /// </summary>
        /// <param name="MyCom"></param>
        /// <param name="saveTblName"></param>
        /// <param name="dataSave"></param>
        /// <returns></returns>
        public bool InsertHDABreakAreaData(OleDbCommand MyCom, string saveTblName, DataSave dataSave)
        {
            // Id and HISDate are left unchanged, so the caller must set the timestamp for the
            // break row beforehand. Each channel gets DEF_VALUE.BREAK_AREA.
            for (uint i = 0; i < dataSave.ChanCount; i++)
            {
                dataSave.Values[i] = DEF_VALUE.BREAK_AREA;
            }
            return dal.InsertHDAData(MyCom, saveTblName, dataSave);
        }
       /// <summary>
       /// 插入离线采集 数据到数据库
       /// </summary>
       /// <param name="rs"></param>
       /// <param name="objField"></param>
       /// <param name="rowRecData"></param>
       /// <param name="dataSave"></param>
       /// <returns></returns>
        public bool InsertHDGFDataADO(Recordset rs, object[] objField, DataRow rowRecData,
           DataSave dataSave)
        {
            dataSave.Id = dataSave.Id + 1;
            int nColOff = 1;

            // The Time cell is turned into text and parsed by Convert.ToDateTime under the current
            // culture, then reformatted with milliseconds.
            dataSave.HISDate = Convert.ToDateTime(rowRecData["Time"].ToString()).ToString("yyyy-MM-dd HH:mm:ss.fff");
            object[] objValue = new object[dataSave.ChanCount + nColOff];
            objValue[0] = dataSave.HISDate;
            // 根据不同的小数点位数存储数据 当前解释 由于C3000的明细表、项目组、记录组、记录名格式化数据存储有时存数格式不是指定要求格式
            string sDecimalFormat = string.Empty;
            for (uint i = 0; i < dataSave.ChanCount; i++)
            {
                // This path checks for R7_SCIENTIFIC, not SCIENTIFIC, when choosing G3.
                sDecimalFormat = dataSave.ArrayDecimals[i] == DECIMAL_DIGITS.R7_SCIENTIFIC? "G3" : "F" + dataSave.ArrayDecimals[i].ToString();
                // Channel i is read from the column REC_NUM followed by i, so two channels use
                // REC_NUM0 and REC_NUM1. A DBNull cell becomes empty text, and float.Parse then
                // throws FormatException.
                objValue[i + nColOff] = float.Parse(float.Parse(rowRecData["REC_NUM" + i.ToString()].ToString()).ToString(sDecimalFormat));
            }

            rs.AddNew(objField, objValue);

            return true;
        }
        /// <summary>
        /// 插入R7000断电数据
        /// </summary>
        /// <param name="rs"></param>
        /// <param name="objField"></param>
        /// <param name="dataSave"></param>
        /// <returns></returns>
        public bool InsertHDGFBreakDataADO(Recordset rs, object[] objField,
             DataSave dataSave)
        {
            // Writes a break row: Id is not changed, the timestamp already stored in
            // dataSave.HISDate is reused, and each of the ChanCount slots after it holds
            // DEF_VALUE.BREAK_AREA.
            int nColOff = 1;


            object[] objValue = new object[dataSave.ChanCount + nColOff];
            objValue[0] = dataSave.HISDate;
            for (uint i = 0; i < dataSave.ChanCount; i++)
            {
                objValue[i + nColOff] = DEF_VALUE.BREAK_AREA;
            }

            rs.AddNew(objField, objValue);
            return true;
        }

        /// <summary>
        /// 插入H3000 数据断电数据到数据库
        /// </summary>
        /// <param name="rs"></param>
        /// <param name="objField"></param>
        /// <param name="dataSave"></param>
        /// <returns></returns>
        public bool InsertHDABreakDataADO(Recordset rs, object[] objField, DataSave dataSave)
        {
            // Uses the same layout as InsertHDGFBreakDataADO: the stored timestamp goes in slot 0,
            // DEF_VALUE.BREAK_AREA goes in each channel slot, and Id is left unchanged.
            int nColOff = 1;


            object[] objValue = new object[dataSave.ChanCount + nColOff];
            objValue[0] = dataSave.HISDate;
            for (uint i = 0; i < dataSave.ChanCount; i++)
            {
                objValue[i + nColOff] = DEF_VALUE.BREAK_AREA;
            }

            rs.AddNew(objField, objValue);

            return true;
        }

        /// <summary>
        /// 写入数据到数据库
        /// </summary>
        /// <param name="MyCom"></param>
        /// <param name="Sql"></param>
        /// <returns></returns>
        public bool InsertHDAData(OleDbCommand MyCom, string Sql)
        {
            // The SQL text is forwarded unchanged, so the caller must build the whole statement.
            return dal.InsertHDAData(MyCom, Sql);
        }

        /// <summary>
        /// 获取当前连接下的所有表
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="tblName"></param>
        /// <returns></returns>
        public DataTable GetAllTbl(string sqlConn, string tblName)
        {
            return dal.GetAllTbl(sqlConn, tblName);
        }
        /// <summary>
        /// 获取存档数据库中的记录表MeterDB名
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <returns></returns>
        public  new DataTable GetMeterDBName(string sqlConn)
        {
            // Like GetAllMeterDBName and GetSelectList, this method is declared new, so base-typed
            // callers get the base method.
            return dal.GetMeterDBName(sqlConn);
        }
        /// <summary>
        /// 获取全部记录表MeterDB名
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <returns></returns>
        public new DataTable GetAllMeterDBName(string sqlConn)
        {
            return dal.GetAllMeterDBName(sqlConn);
        }
        /// <summary>
        /// 视图查top1时间
        /// </summary>
        /// <param name="vMeDataMain"></param>
        /// <param name="CountRecord"></param>
        /// <returns></returns>
        public DateTime getTopDateTime(ViewMeDataMain vMeDataMain, int CountRecord)
        {
            // The two getTopDateTime overloads differ only in whether a start time is sent along
            // with the view and the record count.
            return dal.getTopDateTime(vMeDataMain, CountRecord);
        }
        /// <summary>
        /// 视图查top1时间
        /// </summary>
        /// <param name="vMeDataMain"></param>
        /// <param name="CountRecord"></param>
        /// <returns></returns>
        public DateTime getTopDateTime(ViewMeDataMain vMeDataMain, DateTime dstart, int CountRecord)
        {
            return dal.getTopDateTime(vMeDataMain, dstart, CountRecord);
        }
        /// <summary>
        /// 下一页数据
        /// </summary>
        /// <param name="vMeDataMain"></param>
        /// <param name="dstart"></param>
        /// <param name="CountRecord"></param>
        /// <returns></returns>
        public DateTime getTopNextDateTime(ViewMeDataMain vMeDataMain, DateTime dstart, int CountRecord)
        {
            return dal.getTopNextDateTime(vMeDataMain, dstart, CountRecord);
        }
        /// <summary>
        /// 通过视图 查询  恢复记录 
        /// </summary>
        /// <param name="vMeDataMain"></param>
        /// <param name="orderType"></param>
        /// <returns></returns>
        public DataTable getTblByViewMeDataMain(ViewMeDataMain vMeDataMain, int orderType)
        {
            // Makes two data-layer trips: it first fetches the configuration count from
            // BllMeDataCfgDtl's shared instance, then passes it as the third argument of the table
            // query.
            int cfgNum = BllMeDataCfgDtl.Instance().GetCfgNumber(vMeDataMain);
            return dal.getTblByViewMeDataMain(vMeDataMain, orderType, cfgNum);
        }
        /// <summary>
        /// 根据视图返回查询总记录数
        /// </summary>
        /// <param name="vMeDataMain"></param>
        /// <returns></returns>
        public long getCountByDate(ViewMeDataMain vMeDataMain)
        {
            return dal.getCountByDate(vMeDataMain);
        }

        /// <summary>
        /// Declared new, so callers holding a base-class reference reach the base GetSelectList
        /// instead.
        /// </summary>
        public new DataTable GetSelectList(string sqlConn, int top,
         string col, string where, string orderby, string TableNAME)
        {
            return dal.GetSelectList(sqlConn,top,col,where,orderby,TableNAME);
        }
        public List<string> getExcelTableColumn(string sqlcon, string tableName)
        {
            return dal.getExcelTableColumn(sqlcon, tableName);
        }

        /// <summary>
        /// 获取形成曲线必要的DT
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="meDataMain"></param>
        /// <param name="listGrpDtl"></param>
        /// <returns></returns>
        public DataTable GetTblByMulRect(string sqlConn, ViewMeDataMain meDataMain, List<ModMeGroupDtl> listGrpDtl)
        {
            return dal.GetTblByMulRect(sqlConn, meDataMain, listGrpDtl);
        }
        /// <summary>
        /// 读取数据时有 记录数 cfgnum
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="DBsaveName"></param>
        /// <returns></returns>
        public DateTime GetMaxCountDateTime(string sqlConn, string DBsaveName)
        {
            return dal.GetMaxCountDateTime(sqlConn, DBsaveName);
        }
  }
}
