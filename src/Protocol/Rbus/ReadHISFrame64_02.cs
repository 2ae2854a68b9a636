/*
 * Builds a 20-byte history request for one channel over a time range, and parses a reply whose
 * 56-byte header describes the channel before the samples. From that header it fills the
 * controller's channel info (limits, type, decimals, unit and on/off texts), which
 * ReadHISContinueFrame64_04 later uses to scale its samples. While State is unset, it also adds a
 * configuration row to the meter configuration database whenever the channel differs from the last
 * one configured. It then stores two-byte samples with timestamps, sets TotalNums from the header
 * and updates progress, including the ChlNumPercent shared with the continue frame. The finished
 * branch follows the same pass bookkeeping as the continue frame.
 */
using System;
using System.Data;
using System.Text;
using Model.DB;
using CommProc;
using General;
using XMLConfig = General.XMLConfig;
using Bll.MeterCfg;
using Model.DB.MeterCfg;
using Model.Meter;
using Assistant;

namespace Protocol.Rbus
{
    public class ReadHISFrame64_02:RBusFrame
    {
        SaveProc saveProc = new SaveProc();

        public ReadHISFrame64_02(Device.Meter meter, int chanNO, DateTime dtBegin, DateTime dtEnd)
            : base(meter)
        {
            /*******************************
            发送帧定义
            字节数     |1  |2    |1    |1     |1     |1               |6                    |6                    |2,  1  |
            内容       |addr|0x64|0x00 |0x00  |Flg   |Ch              |StartTime            |EndTime              |CRCH,CRC|
            序号       |0  |1    |2    |3     |4     |5               |6,7,8,9,10,11        |12,13,14,15,16,17    |L-2,L-1 |
            *******************************/
            _dataSend = new byte[20];
            int sendDataPtr = 0;
            this._dataSend[sendDataPtr++] = (byte)meter.viewModMeterInfo.RecAddress;// 0 地址
            this._dataSend[sendDataPtr++] = (byte)0x64;   //1命令号

            this._dataSend[sendDataPtr++] = 0x00;   //2
            this._dataSend[sendDataPtr++] = 0x00;   //3
            // Here the flag byte comes before the channel, whereas ReadHISFrame16 sends the
            // channel at byte 4.
            this._dataSend[sendDataPtr++] = (byte)0x02;
            this._dataSend[sendDataPtr++] = (byte)chanNO;

            this._dataSend[sendDataPtr++] = (byte)(dtBegin.Year - 2000);
            this._dataSend[sendDataPtr++] = (byte)dtBegin.Month;
            this._dataSend[sendDataPtr++] = (byte)dtBegin.Day;
            this._dataSend[sendDataPtr++] = (byte)dtBegin.Hour;
            this._dataSend[sendDataPtr++] = (byte)dtBegin.Minute;
            this._dataSend[sendDataPtr++] = (byte)dtBegin.Second;
            this._dataSend[sendDataPtr++] = (byte)(dtEnd.Year - 2000);
            this._dataSend[sendDataPtr++] = (byte)dtEnd.Month;
            this._dataSend[sendDataPtr++] = (byte)dtEnd.Day;
            this._dataSend[sendDataPtr++] = (byte)dtEnd.Hour;
            this._dataSend[sendDataPtr++] = (byte)dtEnd.Minute;
            this._dataSend[sendDataPtr++] = (byte)dtEnd.Second;
            
            //数据包长度
            PacketLength(_dataSend, sendDataPtr + 2);
            //CRC0、CRC1
            AppendCRC(_dataSend, sendDataPtr);
        }
        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            // ChlNum is cleared on every reply.
            _controler.ChlNum = 0;
           
            ModMeDataCfgDtl meDataCfgDtl = new ModMeDataCfgDtl();
            // Same pass bookkeeping as ReadHISContinueFrame64_04; NewLastTime keeps the last
            // sample time of the finished pass for the break check below.
            if (_readHisDataFinished)
            {
                _controler.ModReadHis.CurrentChl += 1;
                _controler.commStatistic.ReceiveNums = 0;
                if (_controler.LastChlNO + 1 == _controler.ModReadHis.CurrentChl)
                {
                    _controler.NewLastTime = _controler.BreakTime;
                    _controler.ModReadHis.CurrentChl = 0;
                    _controler.ReadTimes++;
                    if (_controler.ReadTimes == _controler.TimeNum)
                    {
                        this._controler.commStatistic.ReceivePercent = 100;
                    }
                    if (_controler.commStatistic.ReceivePercent == 100)
                        _controler.ModReadHis.ReadState = 1;
                    saveProc.SaveHisDBTable(_controler, _controler.controlerInfo.MeterDBName);
                    _controler.State = true;
                }
               
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.INFO, "已经读完历史数据。");
                return true;
            }
            int avail = (int)Math.Min(len, (uint)data.Length);
            // Header layout: channel 5, type 6, decimals 7, unit text from 8, high and low limits
            // as floats at 16 and 20, on and off texts of 8 bytes at 24 and 32, timestamp 40–46,
            // record interval 48–49, total count 50–53, sample count 54–55, two-byte samples from
            // 56.
            if (avail < 56)
            {
                return false;
            }
            int HisChlNum = data[5];
            int ChlType = data[6];//数据类型
            int ChlUnitDotPst = data[7];
            int FirstUnitCode = 8;

            int LastUnitCode = FirstUnitCode;
            string unit = string.Empty;
            // The unit is gathered byte by byte from index 8 while the index is at most
            // LastUnitCode + 8, that is 16.
            while (FirstUnitCode <= LastUnitCode + 8)
            {                
                // Bytes in this set are codes replaced by the text in column 3 of the matching
                // dtC3000UnitInfo row; an unknown code fails the parse.
                if ((data[FirstUnitCode]==0x7F)||((data[FirstUnitCode] == 0x80))||((data[FirstUnitCode] == 0x81))|| ((data[FirstUnitCode] == 0x82)) || (data[FirstUnitCode] == 0x83) ||(data[FirstUnitCode]==0x84)||(data[FirstUnitCode]==0x85))
                {
                    DataRow[] rows = XMLConfig.Instance.dtC3000UnitInfo.Select("UnitCode=" + data[FirstUnitCode]);
                    if (rows.Length == 0)
                    {
                        return false;
                    }

                    unit += rows[0].ItemArray[3].ToString();
                    FirstUnitCode++;
                }
                    
                else
                {
                    // Any other byte is taken as one ASCII character.
                    unit += System.Text.Encoding.ASCII.GetString(data, FirstUnitCode, 1);
                    if (unit.Contains("\0"))
                    {
                        unit = unit.Substring(0, unit.IndexOf("\0"));
                        // The expression reduces to LastUnitCode + 9, that is 17, which ends the
                        // loop once a NUL has been read.
                        FirstUnitCode = FirstUnitCode + LastUnitCode + 8 - FirstUnitCode + 1;
                    }
                    else
                    {
                        FirstUnitCode++;
                    }
                   
                }
                
            }
            
            float ChlHighPntLmt = BitConverter.ToSingle(data, 16);
            float ChlLowPntLmt = BitConverter.ToSingle(data, 20);
            // Both texts are fixed 8-byte ASCII fields cut at the first NUL, so the bytes 'O',
            // 'N', 0 give "ON".
            string ONDesc = 
            System.Text.Encoding.ASCII.GetString(data, 24, 8);
            if(ONDesc.Contains("\0"))
            {
                ONDesc = ONDesc.Substring(0, ONDesc.IndexOf("\0"));
            }
            
            string OFFDesc =
             System.Text.Encoding.ASCII.GetString(data, 32, 8);
             if(OFFDesc.Contains("\0"))
             {
                 OFFDesc = OFFDesc.Substring(0,OFFDesc.IndexOf("\0"));
             }

            // Byte 46 counts steps of 125 ms, and the year byte is an offset from 2000.
            DateTime dtTime = new DateTime(2000 + data[40], data[41], data[42], data[43], data[44], data[45], data[46] * 125);
            TimeSpan recSaveTime = GetRecSaveTime(data[48],data[49]);

            HISData HisData = _controler.controlerHISData;
            // These header values overwrite the shared channel info, so later replies for the same
            // channel are scaled with them.
            HISChannelInfo ci = HisData.GetHISChanInfo(HisChlNum);
            ci.ChlHighLimit = ChlHighPntLmt;
            ci.ChlLowLimit = ChlLowPntLmt;
            ci.ChlType = ChlType;
            ci.DotPos = ChlUnitDotPst;
            ci.OFFDesc = OFFDesc;
            ci.ONDesc = ONDesc;
            ci.unit = unit;

             //增加通道配置
             String meterCfg = _controler.controlerInfo.MeterDBPath.Substring(0, _controler.controlerInfo.MeterDBPath.Length - (_controler.controlerInfo.MeterDBName.Length + 4));
             // Channel numbers in the configuration row are 1-based: header channel 0 becomes 1,
             // which is used as the suffix on the default names.
             meDataCfgDtl.HisChlNum = HisChlNum+1;
             meDataCfgDtl.RlyChlName = HIS_CHAN_DEFCODE.HIS_CHL + meDataCfgDtl.HisChlNum.ToString();
             meDataCfgDtl.Tag = HIS_CHAN_DEFCODE.TAG_CHL + meDataCfgDtl.HisChlNum.ToString();

             meDataCfgDtl.Unit = unit;
             // Empty unit text falls back to the default unit name plus the channel number.
             if (meDataCfgDtl.Unit.Length == 0)
             {
                 meDataCfgDtl.Unit = HIS_CHAN_DEFCODE.UNIT_CHL + meDataCfgDtl.HisChlNum.ToString();
             }
             meDataCfgDtl.ChlDesc = HIS_CHAN_DEFCODE.DESC_CHL + meDataCfgDtl.HisChlNum.ToString();

             // Ranges are rounded through fixed-point text: 12.3456 with 2 decimals formats as
             // "12.35" and parses back to 12.35.
             meDataCfgDtl.ChlRangeL = Convert.ToDouble(ChlLowPntLmt.ToString("f"+ChlUnitDotPst.ToString()));
             meDataCfgDtl.ChlRangeH = Convert.ToDouble(ChlHighPntLmt.ToString("f" + ChlUnitDotPst.ToString()));
             meDataCfgDtl.Decimals = ChlUnitDotPst;
             meDataCfgDtl.ChlUserInfo = HIS_CHAN_DEFCODE.USER_CHL + meDataCfgDtl.HisChlNum.ToString();

             meDataCfgDtl.ChlDescNO = ONDesc;
             meDataCfgDtl.ChlDescOFF = OFFDesc;
             meDataCfgDtl.ChlType = ChlType;
             meDataCfgDtl.Check = 1;
             int cc = HisChlNum;
             // Reduces the channel to 0–7 to pick a palette colour, so channel 11 gives 3.
             while (cc >= 8)
             {
                 cc -= 8;
             }
             meDataCfgDtl.ChlColor = ZedGraph.ColorSymbolRotator.COLORS[cc].ToArgb().ToString() ;
             // meterCfg drops MeterDBName plus four more characters from the end of MeterDBPath,
             // so a 20-character path with a 6-character name keeps the first 10; METER_CONFIG is
             // appended to reach the configuration database.
             meDataCfgDtl.MeDataCfgId = (int)Bll.MeterCfg.BllMeDataCfgMain.Instance().GetMaxID(HIS_DB.GetSqlConn(meterCfg + HIS_DB.METER_CONFIG));
             // Rows are added only while State is false and only when the channel differs from
             // ConfigNum, so repeated replies for one channel add one row; a failed insert fails
             // the parse before any sample is stored.
             if (!_controler.State)
             {
                 if (this._controler.ConfigNum != HisChlNum + 1)
                 {
                     if (!BllMeDataCfgDtl.Instance().AddNoReturn(HIS_DB.GetSqlConn(meterCfg + HIS_DB.METER_CONFIG), meDataCfgDtl)) //更新历史配置表
                     {
                         return false;
                     }
                 }
             }
             _controler.ConfigNum = HisChlNum + 1;


             int nSysStts = BitConverter.ToInt32(data, 50);

             int nNum = BitConverter.ToInt16(data, 54);
             // Samples are always two bytes here, so 76 bytes give (76-56)/2 = 10.
             int maxNum = (avail - 56) / 2;
             if (nNum > maxNum)
             {
                 nNum = maxNum;
             }
             DateTime dtTime1 = dtTime;
             string strDateTime = string.Empty;

             // A BREAK_AREA value is stored at NewLastTime when this reply does not start at that
             // time and NewLastTime has been set.
             if (dtTime1.ToString("yyyy-MM-dd HH:mm:ss.fff") != Convert.ToDateTime(_controler.NewLastTime).ToString("yyyy-MM-dd HH:mm:ss.fff") && _controler.NewLastTime != null )
             {
                 HisData.SaveHISData(HisChlNum, _controler.NewLastTime, Model.DB.DEF_VALUE.BREAK_AREA);//插入断电数据
             }

           
             float fTemp; 
             for (int i = 0; i < nNum; i++)
             {
                 // Every sample uses CalcRealValue with the limits and decimals from this header,
                 // not from the stored channel info.
                 fTemp = CalcRealValue(data, 56 + i * 2, ChlHighPntLmt, ChlLowPntLmt);

                 fTemp = (float)(Math.Round(fTemp, ChlUnitDotPst));
                 strDateTime = dtTime1.ToString("yyyy-MM-dd HH:mm:ss.fff");
                 HisData.SaveHISData(HisChlNum, strDateTime, fTemp);
                 dtTime1 += recSaveTime;
             }
             _controler.LastTime = dtTime1.ToString();
             _controler.BreakTime = strDateTime;
             
             // TotalNums is taken from header bytes 50–53 on every reply and drives ChlPercent.
             _controler.commStatistic.TotalNums =BitConverter.ToInt32(data, 50);//总个数
             _controler.commStatistic.ReceiveNums = _controler.commStatistic.CurReceiveNums + nNum;
             _controler.commStatistic.ChlPercent = _controler.commStatistic.ReceiveNums * 1.0f / _controler.commStatistic.TotalNums; //计算某一通道的百分比
             // ChlNumPercent, each channel's share of a pass, is set here and reused by
             // ReadHISContinueFrame64_04; LastChlNO 3 gives 0.25.
             _controler.commStatistic.ChlNumPercent = 1.0F / (_controler.LastChlNO + 1);
             float local_per = (HisChlNum) * 1f / (_controler.LastChlNO + 1f) + _controler.commStatistic.ChlPercent * _controler.commStatistic.ChlNumPercent;
             // Channel 2, ChlPercent 0.4 and a share of 0.25 give local_per 0.5 + 0.1 = 0.6; with
             // TimeNum 1, ReadTimes 0 and initPercent 0, progress is 60.
             _controler.commStatistic.ReceivePercent = (local_per * (1.0f / _controler.TimeNum) + _controler.ReadTimes * 1.0f / _controler.TimeNum) * (float)(100-_controler.initPercent) + (float)_controler.initPercent;
            _controler.ModReadHis.ChNumber = _controler.ModReadHis.ChNumber;
            _controler.ModReadHis.CurrentChl = HisChlNum;
            _controler.ModReadHis.StartTime = dtTime1.ToString();
            _controler.ModReadHis.Percent = _controler.commStatistic.ReceivePercent;
            // ReadState is -1 while reading; the finished branch sets 1 once progress reaches 100.
            _controler.ModReadHis.ReadState = -1;
            _controler.ModReadHis.RecID = _controler.ModReadHis.RecID;
            return true;
        }
    }
}
