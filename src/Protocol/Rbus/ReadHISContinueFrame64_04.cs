/*
 * Builds a nine-byte request asking a meter to continue sending buffered history for one channel,
 * and parses each reply into timestamped, scaled samples stored in the controller's history data.
 * Parsing takes one of two paths. When the base frame reports the read finished, it advances to
 * the next channel and, after the last channel, closes one read pass and saves the history table.
 * Otherwise it decodes one reply block. Channel limits and decimals come from the channel info
 * that ReadHISFrame64_02 fills from its reply header, and LastTime, BreakTime and the progress
 * fields carry over between successive replies.
 */
using System;
using CommProc;
using Model.Meter;
using Assistant;

namespace Protocol.Rbus
{
    public class ReadHISContinueFrame64_04 : RBusFrame
    {
        SaveProc saveProc = new SaveProc();

        public ReadHISContinueFrame64_04(Device.Meter meter, int chanNO,int reSend)
            : base(meter)
        {
            /*******************************
            发送帧定义
            字节数    |1  |2    |1    |1    |                       |2,  1  |
            内容      |addr|0x64|0x00 |0x00 |LifeData               |CRCH,CRC|
            序号      |0  |1    |2    |3    |4                      |L-2,L-1 |（序号对应C#中的数组元素）
            //发送数据块空，读BUF内数据
            0xfe   0x64   0x00   0x04  Ch  Flg
            Flg--0-fir,1-mid,2-last
            *******************************/
            _dataSend = new byte[9];
            int sendDataPtr = 0;
            this._dataSend[sendDataPtr++] = (byte)meter.viewModMeterInfo.RecAddress;// 0 地址
            this._dataSend[sendDataPtr++] = (byte)0x64;   //1命令号

            this._dataSend[sendDataPtr++] = 0x00;   //2
            this._dataSend[sendDataPtr++] = 0x00;   //3
            this._dataSend[sendDataPtr++] = (byte)0x04;
            this._dataSend[sendDataPtr++] = (byte)chanNO;
            // A reSend of zero sends flag 0 and any other value sends 2, so this constructor never
            // produces flag 1.
            if (reSend == 0)
            {
                this._dataSend[sendDataPtr++] = (byte)0x00;
            }
            else
            {
                this._dataSend[sendDataPtr++] = (byte)0x02;
            }
            //数据包长度
            PacketLength(_dataSend, sendDataPtr+2);
            //CRC0、CRC1
            AppendCRC(_dataSend, sendDataPtr);
        }

        //***********************************************************
        // 函数名：ParsePrivateData  
        // 描述：解析接收帧（覆盖父类接收帧方法）
        // 参数：uint len 接收数据长度
        //***********************************************************
        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            // _readHisDataFinished is set by the base frame; this branch only moves the
            // bookkeeping forward and stores no samples.
            if (_readHisDataFinished)
            {
                _controler.ModReadHis.CurrentChl+=1;
                _controler.commStatistic.ReceiveNums = 0;
                // Wrap after the last channel: with LastChlNO 3 the channels are 0–3, so reaching
                // 4 ends one pass, resets to channel 0 and counts the pass in ReadTimes;
                // NewLastTime keeps the last sample time for the break check in ReadHISFrame64_02.
                if (_controler.LastChlNO + 1 == _controler.ModReadHis.CurrentChl)
                {
                    _controler.NewLastTime = _controler.BreakTime;
                    _controler.ModReadHis.CurrentChl = 0;
                    _controler.ReadTimes++;
                    // Progress is forced to 100 only when the pass count reaches TimeNum, and
                    // ReadState becomes 1 only at 100.
                    if (_controler.ReadTimes == _controler.TimeNum)
                    {
                        this._controler.commStatistic.ReceivePercent = 100;
                    }
                    if (_controler.commStatistic.ReceivePercent == 100)
                        _controler.ModReadHis.ReadState = 1;
                    // The collected history is written to the meter database after each complete
                    // pass; State true then stops ReadHISFrame64_02 from adding channel
                    // configuration rows.
                    saveProc.SaveHisDBTable(_controler, _controler.controlerInfo.MeterDBName);
                    _controler.State = true;
                }
     
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.INFO, "已经读完历史数据。");
                return true;
            }

            int avail = (int)Math.Min(len, (uint)data.Length);
            // The reply header is 18 bytes: channel at 5, timestamp at 6–12, record interval at
            // 14–15, sample count at 16–17, samples from 18; shorter replies are rejected.
            if (avail < 18)
            {
                return false;
            }

            int no = data[5];

            HISData hr = _controler.controlerHISData;
            HISChannelInfo ci = hr.GetHISChanInfo(no);

            // The year byte is an offset from 2000, and byte 12 counts steps of 125 ms, so 4 gives
            // 500 ms.
            DateTime dtTime = new DateTime(2000 + data[6], data[7], data[8], data[9], data[10], data[11], data[12] * 125);
            TimeSpan recSaveTime = GetRecSaveTime(data[14],data[15]);
            // BitConverter reads the count in the machine's byte order.
            int nNum = BitConverter.ToInt16(data, 16);
            if (_controler.generalInfo.hisDataLen > 0)
            {
                // Cap the count to what the received bytes hold: 30 bytes with two-byte samples
                // gives (30-18)/2 = 6; with hisDataLen zero no cap applies.
                int maxNum = (avail - 18) / _controler.generalInfo.hisDataLen;
                if (nNum > maxNum)
                {
                    nNum = maxNum;
                }
            }
            
            DateTime dtTime2 = dtTime;
            string strDateTime = string.Empty;

            // LastTime holds the time one interval after the previous reply's last sample; if this
            // reply does not start there (both formatted the same way), a BREAK_AREA value is
            // stored at the previous BreakTime to mark the discontinuity.
            if (dtTime.ToString("yyyy-MM-dd HH:mm:ss.fff") != Convert.ToDateTime(_controler.LastTime).ToString("yyyy-MM-dd HH:mm:ss.fff"))
            {
                hr.SaveHISData(no,_controler.BreakTime, Model.DB.DEF_VALUE.BREAK_AREA);//插入断电数据
            }
            float fTemp;
            for (int i = 0; i < nNum; i++)
            {
                // analogForm selects the raw-to-value conversion; both read sample i at offset 18
                // + i * hisDataLen and scale it by the channel limits.
                if (_controler.generalInfo.analogForm == 0)
                {
                    fTemp = CalcRealValue(data, 18 + i * _controler.generalInfo.hisDataLen, ci.ChlHighLimit, ci.ChlLowLimit);
                }
                else
                {
                    fTemp = CalcRealValueNew(data, 18 + i * _controler.generalInfo.hisDataLen, ci.ChlHighLimit, ci.ChlLowLimit);
                }
                fTemp = (float)(Math.Round(fTemp, hr.GetHISChanInfo(no).DotPos));

                strDateTime =  dtTime2.ToString("yyyy-MM-dd HH:mm:ss.fff");
                hr.SaveHISData(no, strDateTime, fTemp);

                _controler.ModReadHis.StartTime = dtTime2.ToString();                
                // Timestamps step by the record interval: a start of 10:00:00 with a one-minute
                // interval and 3 samples saves 10:00, 10:01 and 10:02.
                dtTime2 += recSaveTime;
            }

            // LastTime becomes the expected next start (10:03 in that case) and BreakTime the last
            // saved time; with zero samples BreakTime becomes an empty string.
            _controler.LastTime = dtTime2.ToString();
            _controler.BreakTime = strDateTime;

            _controler.ModReadHis.ChNumber = _controler.ModReadHis.ChNumber;
            _controler.ModReadHis.CurrentChl = no;
            _controler.ModReadHis.Percent = _controler.commStatistic.ReceivePercent;
            _controler.ModReadHis.RecID = _controler.ModReadHis.RecID;
            //计算一次读取的个数
            _controler.commStatistic.ReceiveNums = _controler.commStatistic.CurReceiveNums + nNum;
            //计算某一通道的百分比
            _controler.commStatistic.ChlPercent = _controler.commStatistic.ReceiveNums * 1.0f / _controler.commStatistic.TotalNums; 
            //计算一次读取总的百分比
            float local_per = (no) * 1f / (_controler.LastChlNO + 1) + _controler.commStatistic.ChlPercent * _controler.commStatistic.ChlNumPercent;
            // Progress blends channel position with pass count: LastChlNO 3, channel 1, ChlPercent
            // 0.5 and ChlNumPercent 0.25 (set by ReadHISFrame64_02) give local_per 0.375; with
            // TimeNum 2, ReadTimes 0 and initPercent 10 the result is 0.1875 * 90 + 10 = 26.875.
            _controler.commStatistic.ReceivePercent = (local_per * (1.0f / _controler.TimeNum) + _controler.ReadTimes * 1.0f / _controler.TimeNum) * (float)(100-_controler.initPercent) + (float)_controler.initPercent;

            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "本次读取数据个数" + nNum);
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "本次百分比" + local_per + "    " + _controler.ReadTimes);
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "本次百分比" + _controler.commStatistic.ReceivePercent);
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "本次读取个数" + _controler.commStatistic.ReceiveNums);
            return true;
        }
        
    }
}
