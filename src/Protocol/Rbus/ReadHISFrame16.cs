/*
 * Builds a 19-byte history request for one channel over a begin–end time range, and parses each
 * reply into timestamped samples in the controller's history data. A reply carries a 14-byte
 * header (channel, start time to the second, a data type code and a sample count) followed by the
 * samples. The type code is looked up in the configured time table to get the spacing between
 * samples. When the base frame marks the read finished, the parser advances the channel and, after
 * the last channel, finishes one pass, saves the history table and clears the read flag. Progress
 * is the share of TotalNums received, scaled across TimeNum passes.
 */
using System;
using CommProc;
using General;
using XMLConfig = General.XMLConfig;
using Model.Meter;
using Assistant;

namespace Protocol.Rbus
{
    public class ReadHISFrame16 : RBusFrame
    {
        SaveProc saveProc = new SaveProc();

        public ReadHISFrame16(Device.Meter meter, int chanNO, DateTime dtBegin, DateTime dtEnd)
            : base(meter)
        {
            /*******************************
            发送帧定义
            字节数     |1  |2    |1    |1     |1               |6                    |6                    |2,  1  |
            内容       |addr|0x16|0x00 |0x00  |Ch              |StartTime            |EndTime              |CRCH,CRC|
            序号       |0  |1    |2    |3     |4               |5,6,7,8,9,10         |11,12,13,14,15,16    |L-2,L-1 |
            *******************************/
            _dataSend = new byte[19];
            int sendDataPtr = 0;
            this._dataSend[sendDataPtr++] = (byte)meter.viewModMeterInfo.RecAddress;// 0 地址
            this._dataSend[sendDataPtr++] = (byte)0x16;   //1命令号

            this._dataSend[sendDataPtr++] = 0x00;   //2
            this._dataSend[sendDataPtr++] = 0x00;   //3

            this._dataSend[sendDataPtr++] = (byte)chanNO;
            
            // Each time is sent as six bytes with the year as an offset from 2000; the reply's
            // timestamp is decoded the same way.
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

            // ChlNum is cleared on every reply, finished or not.
            _controler.ChlNum = 0;
            // Unlike ReadHISContinueFrame64_04, ReceiveNums is reset only after the last channel,
            // and NewLastTime is not recorded.
            if (_readHisDataFinished)
            {
                _controler.ModReadHis.CurrentChl += 1;
                if (_controler.LastChlNO + 1 == _controler.ModReadHis.CurrentChl)
                {
                    _controler.ModReadHis.CurrentChl = 0;
                    _controler.commStatistic.ReceiveNums = 0;
                    _controler.ReadTimes++;
                    if (_controler.ReadTimes == _controler.TimeNum)
                    {
                        this._controler.commStatistic.ReceivePercent = 100;
                    }
                    if (_controler.commStatistic.ReceivePercent == 100)
                        _controler.ModReadHis.ReadState = 1;
                    saveProc.SaveHisDBTable(_controler, _controler.controlerInfo.MeterDBName);
                    _controler.State = true;
                    // This also clears commStatistic.ReadState, which the other history frames
                    // leave unchanged.
                    _controler.commStatistic.ReadState = false;
                }
               
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.INFO, "已经读完历史数据。");
                return true;
            }

            int avail = (int)Math.Min(len, (uint)data.Length);
            // Header layout: channel at 4, time at 5–10 with no milliseconds, data type at 11,
            // count at 12–13, samples from 14; shorter replies are rejected.
            if (avail < 14)
            {
                return false;
            }

            int nChlNo = data[4];
            DateTime dtTime = new DateTime(2000 + data[5], data[6], data[7], data[8], data[9], data[10]);
            int nChlType = data[11];//数据类型

            int nNum =  BitConverter.ToInt16(data, 12);
            if (_controler.generalInfo.hisDataLen > 0)
            {
                // Cap the count to the bytes present: 24 bytes with two-byte samples gives
                // (24-14)/2 = 5.
                int maxNum = (avail - 14) / _controler.generalInfo.hisDataLen;
                if (nNum > maxNum)
                {
                    nNum = maxNum;
                }
            }
            // An empty block sets progress to 100, but when TotalNums is nonzero the progress
            // block below recomputes it.
            if (nNum == 0)
            {
                this._controler.commStatistic.ReceivePercent = 100;
            }
            DateTime dtTime1 = dtTime;
            string strDateTime = string.Empty;

            // ReceiveNums is updated before any sample is stored, so it already counts them if a
            // later time lookup fails.
            _controler.commStatistic.ReceiveNums = _controler.commStatistic.CurReceiveNums + nNum;
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "本次" + nNum);
            float fTemp;
            for (int i = 0; i < nNum; i++)
            {
                // Conversion choice: analogForm 0 uses CalcRealValue; otherwise one-byte samples
                // use CalcRealValue2, and wider samples use CalcRealValue1 when typeDesc contains
                // "5000", else CalcRealValueNew.
                if (_controler.generalInfo.analogForm == 0)
                {
                    fTemp = CalcRealValue(data, 14 + i * _controler.generalInfo.hisDataLen, _controler.controlerHISData.GetHISChanInfo(nChlNo).ChlHighLimit, _controler.controlerHISData.GetHISChanInfo(nChlNo).ChlLowLimit);
                }
                else
                {
                    if (_controler.generalInfo.hisDataLen == 1)
                    {
                        fTemp = CalcRealValue2(data, 14 + i * _controler.generalInfo.hisDataLen, _controler.controlerHISData.GetHISChanInfo(nChlNo).ChlHighLimit, _controler.controlerHISData.GetHISChanInfo(nChlNo).ChlLowLimit);
                    }
                    else
                    {
                        if (_controler.generalInfo.typeDesc.Contains("5000"))
                        {
                            fTemp = CalcRealValue1(data, 14 + i * _controler.generalInfo.hisDataLen, _controler.controlerHISData.GetHISChanInfo(nChlNo).ChlHighLimit, _controler.controlerHISData.GetHISChanInfo(nChlNo).ChlLowLimit);
                        }
                        else
                        {
                            fTemp = CalcRealValueNew(data, 14 + i * _controler.generalInfo.hisDataLen, _controler.controlerHISData.GetHISChanInfo(nChlNo).ChlHighLimit, _controler.controlerHISData.GetHISChanInfo(nChlNo).ChlLowLimit);
                        }
                    }
                }
                fTemp = (float)(Math.Round(fTemp, _controler.controlerHISData.GetHISChanInfo(nChlNo).DotPos));

                strDateTime = dtTime1.ToString("yyyy-MM-dd HH:mm:ss.fff");
                this._controler.controlerHISData.SaveHISData(nChlNo, strDateTime, fTemp);
                
                // The spacing comes from the dtTimeInfo row whose TimeCode equals the data type
                // byte, with column 3 read as seconds; it is looked up again after each stored
                // sample.
                System.Data.DataRow[] row = XMLConfig.Instance.dtTimeInfo.Select("TimeCode=" + nChlType);
                if (row.Length == 0)
                {
                    // Without a matching row the parse fails after the first sample is saved,
                    // leaving LastTime, BreakTime and progress unchanged.
                    return false;
                }
                int iSecond = Convert.ToInt32(row[0].ItemArray[3]);
                // A spacing of 60 seconds from 10:00:00 makes the next sample 10:01:00.
                dtTime1 = dtTime1.AddSeconds(iSecond);
            }
                 // LastTime is the time after the last sample and BreakTime the last stored time,
                 // or empty when no samples came.
                 _controler.LastTime = dtTime1.ToString();
                 _controler.BreakTime = strDateTime;
            
             // The TotalNums check keeps a zero total out of the division.
             if (_controler.commStatistic.TotalNums != 0)
             {
                 float local_per = _controler.commStatistic.ReceiveNums * 1.0f / _controler.commStatistic.TotalNums;
                 // 50 of 200 received gives 0.25; with TimeNum 2, ReadTimes 1 and initPercent 0
                 // the result is (0.125 + 0.5) * 100 = 62.5.
                 _controler.commStatistic.ReceivePercent = (local_per * (1.0f / _controler.TimeNum) + _controler.ReadTimes * 1.0f / _controler.TimeNum) * (float)(100 - _controler.initPercent) + (float)_controler.initPercent;

                 Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "本次百分比" + local_per + "    " + _controler.ReadTimes);
                 Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "本次百分比" + _controler.commStatistic.ReceivePercent);
                 Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "本次读取个数" + _controler.commStatistic.ReceiveNums);
             }
             _controler.ModReadHis.ChNumber = _controler.ModReadHis.ChNumber;
            _controler.ModReadHis.CurrentChl = nChlNo;
            _controler.ModReadHis.StartTime = dtTime1.ToString();
            _controler.ModReadHis.Percent = _controler.commStatistic.ReceivePercent;
            // ReadState -1 marks a read in progress; the finished branch sets 1 once progress
            // reaches 100.
            _controler.ModReadHis.ReadState = -1;
            _controler.ModReadHis.RecID = _controler.ModReadHis.RecID;
            
            return true;
        }
    }
}
