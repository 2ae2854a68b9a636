/*
 * Two requests under function 0x64 ask for the start time of a channel's history between two
 * times. They differ only in the sub-function byte (0x02 or 0x06) and in where the reply carries
 * the start time (offset 40 or 80). Each constructor writes the address, function, length
 * placeholder, sub-function, channel and two six-byte times, then RBusFrame.PacketLength and
 * AppendCRC finish the 20-byte frame. The reply handler compares the device start time with
 * ModReadHis.EndTime: a start after the end means no data, otherwise StartTime is moved up to it.
 * When CheckCmdNum has already flagged the read as finished, both classes just report no data.
 */
using System;
using General;
using Model.DB;
using Device;

namespace Protocol.Rbus
{
    #region 取最新也是最老状态的历史数据
    public class GetHisStartTimeFrame64_02 : RBusFrame
    {
        public GetHisStartTimeFrame64_02(Meter meter, int chanNO, DateTime dtBegin, DateTime dtEnd)
            : base(meter)
        {
            // The eighteen bytes built below plus two CRC bytes make 20; PacketLength gets 20 and
            // writes a data length of 14.
            this._dataSend = new byte[20];
            int index = 0;
            this._dataSend[index++] = (byte)meter.viewModMeterInfo.RecAddress;
            this._dataSend[index++] = 0x64;
            this._dataSend[index++] = 0;
            this._dataSend[index++] = 0;
            // The sub-function byte sits before the channel, which moves the channel and both
            // times one place later than in the 0x16 request.
            this._dataSend[index++] = 0X02;
            this._dataSend[index++] = (byte)chanNO;
            this._dataSend[index++] = (byte)(dtBegin.Year - 2000);
            this._dataSend[index++] = (byte)dtBegin.Month;
            this._dataSend[index++] = (byte)dtBegin.Day;
            this._dataSend[index++] = (byte)dtBegin.Hour;
            this._dataSend[index++] = (byte)dtBegin.Minute;
            this._dataSend[index++] = (byte)dtBegin.Second;
            this._dataSend[index++] = (byte)(dtEnd.Year - 2000);
            this._dataSend[index++] = (byte)dtEnd.Month;
            this._dataSend[index++] = (byte)dtEnd.Day;
            this._dataSend[index++] = (byte)dtEnd.Hour;
            this._dataSend[index++] = (byte)dtEnd.Minute;
            this._dataSend[index++] = (byte)dtEnd.Second;
            this.PacketLength(this._dataSend, index + 2);
            this.AppendCRC(this._dataSend, index);
        }

        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            if (!this._readHisDataFinished)
            {
                // The seventh field counts 125 ms units, so 0 to 7 gives 0 to 875 ms. A larger
                // byte makes the DateTime constructor throw, as do out-of-range date fields.
                DateTime beginTime = new DateTime(2000 + data[40], data[41], data[42], data[43], data[44], data[45],data[46] * 125);


                // EndTime is held as a string and is parsed on each reply with the current
                // culture.
                if (Convert.ToDateTime(_controler.ModReadHis.EndTime) < beginTime)
                {
                    _controler.commStatistic.CommDesc = "无数据";
                    _controler.commStatistic.ReceivePercent = 100.0f;
                }
                else
                {
                    this._controler.ModReadHis.StartTime = beginTime.ToString();
                }
                return true;
            }
            else
            {
                // CheckCmdNum set the finished flag for exception code 8 or 3, so the reply
                // carries no time to read.
                _controler.commStatistic.CommDesc = "无数据";
                _controler.commStatistic.ReceivePercent = 100.0f;
                return true;
            }
        }
    }
    #endregion


    #region 取最新也是最老状态的历史数据
    /// <summary>
    /// This is the same request with sub-function 0x06; its reply places the start time 40 bytes
    /// further on.
    /// </summary>
    public class GetHisStartTimeFrame64_06 : RBusFrame
    {
        public GetHisStartTimeFrame64_06(Meter meter, int chanNO, DateTime dtBegin, DateTime dtEnd)
            : base(meter)
        {
            this._dataSend = new byte[20];
            int index = 0;
            this._dataSend[index++] = (byte)meter.viewModMeterInfo.RecAddress;
            this._dataSend[index++] = 0x64;
            this._dataSend[index++] = 0;
            this._dataSend[index++] = 0;
            this._dataSend[index++] = 0X06;
            this._dataSend[index++] = (byte)chanNO;
            this._dataSend[index++] = (byte)(dtBegin.Year - 2000);
            this._dataSend[index++] = (byte)dtBegin.Month;
            this._dataSend[index++] = (byte)dtBegin.Day;
            this._dataSend[index++] = (byte)dtBegin.Hour;
            this._dataSend[index++] = (byte)dtBegin.Minute;
            this._dataSend[index++] = (byte)dtBegin.Second;
            this._dataSend[index++] = (byte)(dtEnd.Year - 2000);
            this._dataSend[index++] = (byte)dtEnd.Month;
            this._dataSend[index++] = (byte)dtEnd.Day;
            this._dataSend[index++] = (byte)dtEnd.Hour;
            this._dataSend[index++] = (byte)dtEnd.Minute;
            this._dataSend[index++] = (byte)dtEnd.Second;
            this.PacketLength(this._dataSend, index + 2);
            this.AppendCRC(this._dataSend, index);
        }

        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            if (!this._readHisDataFinished)
            {
                // The start time uses the same seven-byte layout as the 0x02 reply, read here from
                // offset 80.
                DateTime beginTime = new DateTime(2000 + data[80], data[81], data[82], data[83], data[84], data[85], data[86] * 125);

                
                if (Convert.ToDateTime(_controler.ModReadHis.EndTime) < beginTime)
                {
                    // For these three recorder model names, StartTime is still moved to the device
                    // start when it lies after EndTime, while the read is also reported as no
                    // data.
                    if (this._controler.viewModMeterInfo.RecInfoName == "U6-200" || 
                        this._controler.viewModMeterInfo.RecInfoName == "AR6000" || 
                        this._controler.viewModMeterInfo.RecInfoName == "C6000")
                    {
                        this._controler.ModReadHis.StartTime = beginTime.ToString();
                    }
                    _controler.commStatistic.CommDesc = "无数据";
                    _controler.commStatistic.ReceivePercent = 100.0f;
                }
                else
                {
                    this._controler.ModReadHis.StartTime = beginTime.ToString();
                }
                return true;
            }
            else
            {
                _controler.commStatistic.CommDesc = "无数据";
                _controler.commStatistic.ReceivePercent = 100.0f;
                return true;
            }
        }
    }
    #endregion

}
