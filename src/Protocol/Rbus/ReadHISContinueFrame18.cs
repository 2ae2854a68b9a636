/*
 * Requests and stores one channel's history in blocks with function 0x18, tracking progress across
 * channels and repeated read rounds on the shared Meter. Each reply block gives a channel, a start
 * time, a time code and a record count. The records are scaled to engineering values, rounded and
 * saved into the meter's HISData, with timestamps stepped by the time code's interval. LastTime
 * and BreakTime carry over from block to block so that a gap between blocks is marked with a break
 * entry. When CheckCmdNum flags a channel as finished, the handler moves to the next channel; once
 * the last channel closes a round, it resets the counters and saves the history table through
 * SaveProc.
 */
using System;
using System.Linq;
using Assistant;
using Model.DB;
using Model.Meter;
using CommProc;
using Device;

namespace Protocol.Rbus
{
    public class ReadHISContinueFrame18 : RBusFrame
    {
        private SaveProc saveProc = new SaveProc();

        public ReadHISContinueFrame18(Meter meter, int chanNO, int reSend) : base(meter)
        {
            this._dataSend = new byte[8];
            int index = 0;
            this._dataSend[index++] = (byte)meter.viewModMeterInfo.RecAddress;
            this._dataSend[index++] = 0x18;
            this._dataSend[index++] = 0;
            this._dataSend[index++] = 0;
            this._dataSend[index++] = (byte)chanNO;
            // Byte 5 is 0 for a normal request and 2 whenever reSend is nonzero.
            if (reSend == 0)
            {
                this._dataSend[index++] = 0;
            }
            else
            {
                this._dataSend[index++] = 2;
            }
            // index is 6, giving an 8-byte frame with a data length of 2.
            this.PacketLength(this._dataSend, index + 2);
            this.AppendCRC(this._dataSend, index);
        }

        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            int ret;
            HISData hData;
            DateTime d1;
            int timeCode;
            int hisNum;
            float value;
            DateTime hisTime;
            string hMaxRecDescribe;
            int percentTempNums;
            if (this._readHisDataFinished)
            {
                percentTempNums = _controler.commStatistic.ReceiveNums;
                // ReadState is false on the first finished channel of a round, so the total is
                // estimated as that channel's record count times ChNumber.
                if (!_controler.commStatistic.ReadState)
                {
                    _controler.commStatistic.TotalNums = percentTempNums * _controler.ModReadHis.ChNumber;
                }
                _controler.commStatistic.ReadState = true;
                _controler.ModReadHis.CurrentChl += 1;
                if (_controler.commStatistic.TotalNums != 0)
                {
                    float percent2 = (float)_controler.commStatistic.ReceiveNums / _controler.commStatistic.TotalNums;
                    // The overall percent spreads the rounds over the range above initPercent. For
                    // example, initPercent 10, TimeNum 2, ReadTimes 0 and 50 of 100 records give
                    // (0.25 + 0) × 90 + 10 = 32.5.
                    _controler.commStatistic.ReceivePercent = ((percent2 / _controler.TimeNum) + (float)(_controler.ReadTimes) / _controler.TimeNum) * (float)(100 - _controler.initPercent) + (float)_controler.initPercent;
                }
                // This is true once the channel after LastChlNO is reached, that is, when the last
                // channel of the round has finished.
                if (_controler.LastChlNO + 1 == _controler.ModReadHis.CurrentChl)
                {
                    _controler.NewLastTime = _controler.LastTime;
                    _controler.ModReadHis.CurrentChl = 0;
                    _controler.ReadTimes += 1;
                    if (_controler.ReadTimes == _controler.TimeNum)
                    {
                        _controler.commStatistic.ReceivePercent = 100.0F;
                    }
                    if (_controler.commStatistic.ReceivePercent == 100.0F)
                    {
                        _controler.ModReadHis.ReadState = 1;//读取历史数据完成
                    }
                    _controler.commStatistic.ReceiveNums = 0;
                    saveProc.SaveHisDBTable(_controler, _controler.controlerInfo.MeterDBName);
                    _controler.State = true;
                    // Clearing ReadState makes the next round estimate TotalNums again.
                    _controler.commStatistic.ReadState = false;
                }
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.INFO, "已经读完历史数据。");
                return true;
            }
            else
            {
                int i = 0;
                // The header is 14 bytes: the channel at 4, the start time at 5 to 10, the time
                // code at 11 and a 16-bit record count at 12 and 13.
                if (data.Length < 14)
                {
                    return false;
                }
                ret = data[4];
                hData = _controler.controlerHISData as HISData;

                d1 = new System.DateTime(2000+data[5], data[6], data[7], data[8], data[9], data[10]);
                timeCode = data[11];
                hisNum = System.BitConverter.ToInt16(data, 12);
                // long arithmetic keeps a large count from overflowing before it is compared with
                // the buffer length.
                if (hisNum < 0 || 14 + (long)hisNum * _controler.generalInfo.hisDataLen > data.Length)
                {
                    return false;
                }

                // ReceiveNums is replaced by CurReceiveNums plus this block's count, rather than
                // added to.
                _controler.commStatistic.ReceiveNums = _controler.commStatistic.CurReceiveNums + hisNum;

                if (_controler.commStatistic.TotalNums != 0)
                {
                    float percent2 = (float)_controler.commStatistic.ReceiveNums / _controler.commStatistic.TotalNums;
                    _controler.commStatistic.ReceivePercent = ((percent2 / _controler.TimeNum) + (float)(_controler.ReadTimes) / _controler.TimeNum) * (float)(100 - _controler.initPercent) + (float)_controler.initPercent;
                    Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "本次百分比" + percent2.ToString() + "    " + _controler.ReadTimes.ToString());
                    Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "本次百分比" + _controler.commStatistic.ReceivePercent.ToString());
                    Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "本次读取个数" + _controler.commStatistic.ReceiveNums.ToString());
                }
                hisTime = d1;

                // LastTime holds the time just after the previous block's last record. A block
                // that starts anywhere else gets a BREAK_AREA entry at BreakTime, the previous
                // block's last record time.
                if (d1.ToString("yyyy-MM-dd HH:mm:ss.fff") != System.Convert.ToDateTime(_controler.LastTime).ToString("yyyy-MM-dd HH:mm:ss.fff"))     //判断不重复读历史数据
                {
                    hData.SaveHISData(ret, _controler.BreakTime, DEF_VALUE.BREAK_AREA);
                }
                hMaxRecDescribe = string.Empty;

                Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "本次" + hisNum.ToString());

                for (i = 0; i < hisNum; i++)
                {
                    // Decoder choice: analogForm 0 means signed ±30000 counts. Otherwise, one-byte
                    // records use CalcRealValue2, type names containing "5000" use one byte as the
                    // high byte (CalcRealValue1), and all others use unsigned 16-bit values.
                    if (_controler.generalInfo.analogForm == 0)
                    {
                        value = CalcRealValue(data, 14 + i * _controler.generalInfo.hisDataLen, _controler.controlerHISData.GetHISChanInfo(ret).ChlHighLimit, _controler.controlerHISData.GetHISChanInfo(ret).ChlLowLimit);
                    }
                    else
                    {
                        if (_controler.generalInfo.hisDataLen == 1)
                        {
                            value = CalcRealValue2(data, 14 + i * _controler.generalInfo.hisDataLen, _controler.controlerHISData.GetHISChanInfo(ret).ChlHighLimit, _controler.controlerHISData.GetHISChanInfo(ret).ChlLowLimit);
                        }
                        else
                        {
                            if (_controler.generalInfo.typeDesc.Contains("5000"))
                            {
                                value = CalcRealValue1(data, 14 + i * _controler.generalInfo.hisDataLen, _controler.controlerHISData.GetHISChanInfo(ret).ChlHighLimit, _controler.controlerHISData.GetHISChanInfo(ret).ChlLowLimit);
                            }
                            else
                            {
                                value = CalcRealValueNew(data, 14 + i * _controler.generalInfo.hisDataLen, _controler.controlerHISData.GetHISChanInfo(ret).ChlHighLimit, _controler.controlerHISData.GetHISChanInfo(ret).ChlLowLimit);
                            }
                        }

                    }

                    // Each value is rounded to the channel's DotPos decimal places before it is
                    // saved.
                    value = (float)Math.Round(value, _controler.controlerHISData.GetHISChanInfo(ret).DotPos);

                    hMaxRecDescribe = hisTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    hData.SaveHISData(ret, hMaxRecDescribe, value);

                    // The interval in seconds comes from column 3 of the first dtTimeInfo row for
                    // this time code; if no row matches, rows[0] throws.
                    System.Data.DataRow[] rows = General.XMLConfig.Instance.dtTimeInfo.Select("TimeCode=" + timeCode.ToString());

                    int hmreDis = System.Convert.ToInt32(rows[0].ItemArray[3]);


                    // Steps are whole seconds. With 60 and three records, the timestamps are d1,
                    // d1+60 s and d1+120 s, and hisTime ends at d1+180 s.
                    hisTime = hisTime.AddSeconds(hmreDis);
                }
                // LastTime becomes the expected start of the next block and BreakTime the last
                // stored record time, which is empty when hisNum is 0. The break check above
                // compares the next block against these two values.
                _controler.LastTime = hisTime.ToString();
                _controler.BreakTime = hMaxRecDescribe;
                _controler.ModReadHis.ChNumber = _controler.ModReadHis.ChNumber;
                _controler.ModReadHis.CurrentChl = ret;
                _controler.ModReadHis.Percent = _controler.commStatistic.ReceivePercent;
                _controler.ModReadHis.RecID = _controler.ModReadHis.RecID;
                return true;
            }


        }


    }
}
