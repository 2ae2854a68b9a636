/*
 * Requests one channel's history between two times and turns each reply into channel metadata, a
 * configuration row and dated samples in the controller's history buffer. The constructor writes a
 * 20-byte frame (address, command 0x64, subfunction 6, channel, begin and end times) and notes the
 * channel on the meter. ParsePrivateData handles two kinds of reply. A data block is decoded and
 * stored. An end-of-channel reply, flagged by _readHisDataFinished, advances the controller's
 * channel cursor, and after the last channel of a pass it counts the pass and saves the table.
 * Progress percentages shared with the controller are refreshed after each block.
 */
using System;
using System.Text;
using Device;
using Assistant;
using General;
using ZedGraph;
using CommProc;
using Model.Meter;
using Model.DB;
using Model.DB.MeterCfg;
using Bll.MeterCfg;

namespace Protocol.Rbus
{
    /// <summary>
    /// 读历史数据
    /// </summary>
    public class ReadHISFrame64_06_R7 : RBusFrame
    {
        /// <summary>
        /// Writes the history table only at the end of a complete pass over the channels.
        /// </summary>
        private SaveProc saveProc = new SaveProc();
        /// <summary>
        /// The channel travels as one byte, so values above 255 wrap. Begin and end times are
        /// encoded to the second, so milliseconds are lost.
        /// </summary>
        public ReadHISFrame64_06_R7(Meter meter, int chanNO,DateTime dtBegin,DateTime dtEnd)
            : base(meter)
        {
            _dataSend = new byte[20];
            int index = 0;
            _dataSend[index++] = (byte)meter.viewModMeterInfo.RecAddress; //地址
            _dataSend[index++] = 0x64;  //命令64
            _dataSend[index++] = 0;
            _dataSend[index++] = 0;//dtl 预留给包长
            _dataSend[index++] = 6;   // 子功能码
            _dataSend[index++] = (byte)chanNO;  //通道号

            // Year minus 2000 is stored in one byte, so only 2000 to 2255 round-trip. The parser
            // restores the year by adding 2000.
            _dataSend[index++] = (byte)(dtBegin.Year-2000);
            _dataSend[index++] = (byte)dtBegin.Month;
            _dataSend[index++] = (byte)dtBegin.Day;
            _dataSend[index++] = (byte)dtBegin.Hour;
            _dataSend[index++] = (byte)dtBegin.Minute;
            _dataSend[index++] = (byte)dtBegin.Second;

            _dataSend[index++] = (byte)(dtEnd.Year - 2000);
            _dataSend[index++] = (byte)dtEnd.Month;
            _dataSend[index++] = (byte)dtEnd.Day;
            _dataSend[index++] = (byte)dtEnd.Hour;
            _dataSend[index++] = (byte)dtEnd.Minute;
            _dataSend[index++] = (byte)dtEnd.Second;

            if (meter.ChlOut == 3)
            {
                // 由于是循环读，每想读下一通道时，_nChl变为2，但读上个通道时_nChl变为2+1=3，
                // 和此时的通道号相同，因此，为了确保读正确的值，将其赋为原来的值
                meter.HisChlNum = chanNO - 1;
            }
            // Kept on the meter so that the next frame's ChlOut check compares against the channel
            // requested now.
            meter.ChlOut = chanNO;

            // With index at 18, the length passed is 20, the full frame size including the two
            // trailing bytes that AppendCRC fills from offset 18.
            PacketLength(_dataSend, index + 2);
            AppendCRC(_dataSend, index);
        }

        //分析读取到的数据
        protected override bool ParsePrivateData(byte[] data, UInt32 len)
        {
            _controler.ChlNum = 0;
            // The end-of-channel reply has no payload to decode, so only counters are updated and
            // the method returns before reading any offset.
            if (_readHisDataFinished)
            {
                // ReceiveNums goes back to zero so that the following channel's progress starts
                // fresh.
                _controler.ModReadHis.CurrentChl += 1;

                _controler.commStatistic.ReceiveNums = 0;
                // True once the cursor moves one beyond the last channel. For example, LastChlNO 4
                // and CurrentChl going from 4 to 5 ends the pass.
                if (_controler.LastChlNO + 1 == _controler.ModReadHis.CurrentChl)
                {
                    // Carries the last sample time of this pass forward; the next pass compares
                    // its first block's start against it.
                    _controler.NewLastTime = _controler.BreakTime;

                    _controler.ModReadHis.CurrentChl = 0;
                    _controler.ReadTimes++;
                    // After TimeNum passes the percentage is set to exactly 100, overriding the
                    // computed value.
                    if (_controler.ReadTimes == _controler.TimeNum)
                    {
                        _controler.commStatistic.ReceivePercent = 100;
                    }
                    if (_controler.commStatistic.ReceivePercent == 100)
                    {
                        _controler.ModReadHis.ReadState = 1;
                    }

                    // State becomes true after the save, which blocks further configuration
                    // inserts for later blocks.
                    saveProc.SaveHisDBTable(_controler, _controler.controlerInfo.MeterDBName);
                    _controler.State = true;
                }
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.STRESS, "已经读完历史数据。");
                return true;
            }
            // Offsets in the reply: 5 channel, 6 type, 7 decimals; tag and unit at 8 and 24; float
            // limits at 40 and 44; on and off texts at 48 and 64; start time at 80; interval at
            // 88; total at 90; block count at 94; samples start at 96.
            int nChl = data[5];  //通道号
            int type = data[6];  // 数据类型
            int dot = data[7];   // 小数点位数

            // 16 bytes give at most 8 UTF-16 characters, trimmed at the first NUL. Without a NUL,
            // all 8 are kept.
            string tag = System.Text.UnicodeEncoding.Unicode.GetString(data, 8, 16);
            if (tag.Contains("\0"))
            {
                tag = tag.Substring(0, tag.IndexOf('\0'));  // 通道标记
            }

            string unit = System.Text.UnicodeEncoding.Unicode.GetString(data, 24, 16);
            if (unit.Contains("\0"))
            {
                unit = unit.Substring(0, unit.IndexOf('\0'));  // 通道单位
            }
            // 上限
            float highLimit = BitConverter.ToSingle(data, 40); 
            // 下限
            float lowLimit = BitConverter.ToSingle(data, 44); 

            string ONDesc = System.Text.UnicodeEncoding.Unicode.GetString(data, 48, 16);
            if (ONDesc.Contains("\0"))
            {
                ONDesc = ONDesc.Substring(0, ONDesc.IndexOf('\0'));  // 开描述
            }
            string OFFDesc = System.Text.UnicodeEncoding.Unicode.GetString(data, 64, 16);
            if (OFFDesc.Contains("\0"))
            {
                OFFDesc = OFFDesc.Substring(0, OFFDesc.IndexOf('\0'));  // 关描述
            }
            //通道开始时间
            DateTime dt = new DateTime(2000 + data[80], data[81], data[82], data[83], data[84], data[85], data[86] * 125);
            // data[86] is in units of 125 ms (for example, 2 gives 250 ms). Values over 7 exceed
            // 999 ms and make the DateTime constructor throw, as bad month or day bytes do.
            _controler.ModReadHis.StartTime = dt.ToString();
            //数据保存时间(时间间隔)
            TimeSpan ts = GetRecSaveTime(data[88], data[89]);
            // 仪表上送数据类型(SINGLE)，将其类型数据信息保存到数据库中
            highLimit = float.Parse(highLimit.ToString("f" + dot.ToString()));
            // Formatting with "f" plus dot and parsing back cuts the limits to dot decimals. For
            // example, 0.125 with dot 1 becomes 0.1 under round-half-to-even or 0.2 under
            // away-from-zero, depending on the formatter.
            lowLimit = float.Parse(lowLimit.ToString("f" + dot.ToString()));
           
            // With no history buffer on the controller, only the header fields are decoded and the
            // reply is still accepted.
            if (_controler.controlerHISData != null)
            {
                HISData hisData = _controler.controlerHISData;
                HISChannelInfo hisChannelInfo = hisData.GetHISChanInfo(nChl);
                hisChannelInfo.ChlHighLimit = highLimit;
                hisChannelInfo.ChlLowLimit = lowLimit;
                hisChannelInfo.ChlType = type;
                hisChannelInfo.DotPos = dot;
                hisChannelInfo.OFFDesc = OFFDesc;
                hisChannelInfo.ONDesc = ONDesc;
                hisChannelInfo.tag = tag;
                hisChannelInfo.unit = unit;

                //历史数据总个数
                int nums = BitConverter.ToInt32(data, 90); 
                _controler.commStatistic.TotalNums = nums;
                Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DUMP_STRESS, "数据总个数" + _controler.commStatistic.TotalNums.ToString());
                // Samples carried in this block, distinct from the request-wide total read from
                // offset 90.
                int dataCount = BitConverter.ToInt16(data, 94);
                // Cuts the database name and four further characters off MeterDBPath. For example,
                // a 25-character path and a 5-character name leave the first 16 characters, to
                // which METER_CONFIG is added for the configuration connection.
                string path = _controler.controlerInfo.MeterDBPath.Substring(0,_controler.controlerInfo.MeterDBPath.Length-(_controler.controlerInfo.MeterDBName.Length+4));
                ModMeDataCfgDtl modMeDataCfgDtl = new ModMeDataCfgDtl();
                modMeDataCfgDtl.HisChlNum = nChl + 1;
                modMeDataCfgDtl.RlyChlName = HIS_CHAN_DEFCODE.HIS_CHL + modMeDataCfgDtl.HisChlNum.ToString();
                modMeDataCfgDtl.Tag = tag;
                modMeDataCfgDtl.Unit = unit;
                if (modMeDataCfgDtl.Unit.Length == 0)
                {
                    modMeDataCfgDtl.Unit = HIS_CHAN_DEFCODE.UNIT_CHL + modMeDataCfgDtl.HisChlNum.ToString();
                }
                modMeDataCfgDtl.ChlDesc = HIS_CHAN_DEFCODE.DESC_CHL + modMeDataCfgDtl.HisChlNum.ToString();
                modMeDataCfgDtl.ChlRangeL = Convert.ToDouble(lowLimit.ToString("f" + dot.ToString()));
                modMeDataCfgDtl.ChlRangeH = Convert.ToDouble(highLimit.ToString("f" + dot.ToString()));
                modMeDataCfgDtl.Decimals = dot;
                modMeDataCfgDtl.ChlUserInfo = HIS_CHAN_DEFCODE.USER_CHL + modMeDataCfgDtl.HisChlNum.ToString(); //用户信息
                modMeDataCfgDtl.ChlDescNO = ONDesc;
                modMeDataCfgDtl.ChlDescOFF = OFFDesc;
                modMeDataCfgDtl.ChlType = type;
                modMeDataCfgDtl.Check = 1;
                // Wraps the channel into 0..7 for the color table; for example, channel 9 selects
                // color 1.
                int kk = nChl;
                while (kk >= 8)
                {
                    kk -= 8;
                }
                modMeDataCfgDtl.ChlColor = ColorSymbolRotator.COLORS[kk].ToArgb().ToString();
                modMeDataCfgDtl.MeDataCfgId = BllMeDataCfgMain.Instance().GetMaxID(HIS_DB.GetSqlConn(path + HIS_DB.METER_CONFIG));
                // A row is inserted only while no pass has completed, and only when the channel
                // differs from the one inserted last, so repeated blocks for one channel insert it
                // once. If the insert fails, the reply is rejected and no samples are saved.
                if (_controler.State == false)
                {
                    if (_controler.ConfigNum != nChl + 1)
                    {
                        if (!BllMeDataCfgDtl.Instance().AddNoReturn(HIS_DB.GetSqlConn(path + HIS_DB.METER_CONFIG), modMeDataCfgDtl))
                        {
                            return false;
                        }
                    }
                }
                _controler.ConfigNum = nChl + 1;
                
                float value;   
                DateTime dtNull = dt;
                string lastTime = string.Empty;
                // Compares the start of this block with the previous pass's last time to the
                // millisecond. If they differ, DEF_VALUE.BREAK_AREA is stored at the earlier time
                // for this channel.
                if (!string.IsNullOrEmpty(_controler.NewLastTime) && dtNull.ToString("yyyy-MM-dd HH:mm:ss.fff") != Convert.ToDateTime(_controler.NewLastTime).ToString("yyyy-MM-dd HH:mm:ss.fff"))
                {
                    hisData.SaveHISData(nChl, _controler.NewLastTime, DEF_VALUE.BREAK_AREA);
                }
                // The loop ends at dataCount or when a whole sample no longer fits. For example,
                // hisDataLen 4 and a 110-byte reply allow samples 0 to 2 (ending at 108); a fourth
                // would need 112.
                for (int i = 0; i < dataCount && 96 + (i + 1) * _controler.generalInfo.hisDataLen <= data.Length; i++)
                {
                    // 计算实际值
                    if (_controler.generalInfo.analogForm == 0)
                    {
                        // analogForm selects the decoder. Either one reads the sample at its
                        // offset and is passed the channel limits.
                        value = CalcRealValue(data, 96 + i * _controler.generalInfo.hisDataLen, highLimit, lowLimit);
                    }
                    else
                    {
                        value = CalcRealValueNew(data, 96 + i * _controler.generalInfo.hisDataLen, highLimit, lowLimit);
                    }
                    // Rounded to the channel's decimals, then stored at the current timestamp
                    // before the interval is added.
                    value = (float)Math.Round(value, dot);
                    lastTime = dtNull.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    hisData.SaveHISData(nChl, lastTime, value);
                    //记录时间加ts
                    dtNull = dtNull + ts;
                }
                // LastTime holds the timestamp after the final sample, one interval on. BreakTime
                // holds the final sample's own time, and it is empty if the block had no samples.
                _controler.LastTime = dtNull.ToString();
                _controler.BreakTime = lastTime;

                _controler.ModReadHis.ChNumber = _controler.ModReadHis.ChNumber;
                _controler.ModReadHis.CurrentChl = nChl;
                _controler.ModReadHis.Percent = _controler.commStatistic.ReceivePercent;
                _controler.ModReadHis.ReadState = -1;                              /* 如果不加此句将其变为0；会出现总进度和通道类的进度条不一致*/
                _controler.ModReadHis.RecID = _controler.ModReadHis.RecID;
                // Adds this block to CurReceiveNums. ChlPercent is then the fraction of TotalNums
                // received for the current channel.
                _controler.commStatistic.ReceiveNums = _controler.commStatistic.CurReceiveNums + dataCount;
                _controler.commStatistic.ChlPercent = (float)_controler.commStatistic.ReceiveNums / _controler.commStatistic.TotalNums;
                _controler.commStatistic.ChlNumPercent = 1f / (_controler.LastChlNO + 1f);
                // Completed channels plus the current channel's partial share. For example,
                // LastChlNO 1 (two channels), nChl 0 and ChlPercent 0.4 give 0 + 0.4 × 0.5 = 0.2.
                float channelProcess = nChl / (_controler.LastChlNO + 1.000f) + _controler.commStatistic.ChlPercent * _controler.commStatistic.ChlNumPercent;
                // Spreads progress over TimeNum passes and maps it onto the range from initPercent
                // to 100. For example, channelProcess 0.2, TimeNum 1, ReadTimes 0 and initPercent
                // 20 give 0.2 × 80 + 20 = 36.
                _controler.commStatistic.ReceivePercent = (channelProcess * (1f / _controler.TimeNum) + (float)_controler.ReadTimes / _controler.TimeNum) * (float)(100 - _controler.initPercent) + (float)_controler.initPercent;
                Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DUMP_STRESS, "本次读取数据个数" + dataCount.ToString());
                Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DUMP_STRESS, "本次百分比" + channelProcess.ToString() +"    "+_controler.ReadTimes);
                Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DUMP_STRESS, "本次百分比" + _controler.commStatistic.ReceivePercent.ToString());
                Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DUMP_STRESS, "本次读取个数" + _controler.commStatistic.ReceiveNums.ToString());
            }
            return true;
        }
    }
}
