/*
 * Builds the function 0x16 request that asks a recorder about one channel's stored history between
 * two times, then reads the start time and record count from the reply. The constructor lays out
 * the address, function, two length bytes, channel and two six-byte times. The shared RBusFrame
 * helpers then fill in the length and the CRC. The reply handler either moves ModReadHis.StartTime
 * up to the device's first record or marks the read as having no data at 100 percent.
 */
using System;
using General;
using Model.DB;
using Device;

namespace Protocol.Rbus
{
    public class GetHisStartTimeFrame16:RBusFrame
    {
        public GetHisStartTimeFrame16(Meter meter, int chanNO, DateTime dtBegin, DateTime dtEnd)
            :base(meter)
        {
            // 0x13 is 19 bytes: the 17 bytes built below plus a two-byte CRC.
            this._dataSend = new byte[0x13];
            int index = 0;
            this._dataSend[index++] = (byte)meter.viewModMeterInfo.RecAddress;
            this._dataSend[index++] = 0x16;
            // These are placeholders for the length field; PacketLength overwrites bytes 2 and 3.
            this._dataSend[index++] = 0;
            this._dataSend[index++] = 0;
            this._dataSend[index++] = (byte)chanNO;
            // Years are sent as an offset from 2000 in one byte, so only 2000 to 2255 fit.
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
            // index is 17 here, so the frame is 19 bytes and the length field holds 19 − 6 = 13
            // data bytes.
            this.PacketLength(this._dataSend, index + 2);
            this.AppendCRC(this._dataSend, index);
        }

        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            if (!this._readHisDataFinished)
            {
                // The reply carries the device's start time as six one-byte fields from offset 5,
                // with the year counted from 2000.
                DateTime beginTime = new DateTime(2000 + data[5], data[6], data[7], data[8], data[9], data[10]);

                
                if (Convert.ToDateTime(_controler.ModReadHis.EndTime) < beginTime)
                {
                    _controler.commStatistic.CommDesc = "无数据";
                    _controler.commStatistic.ReceivePercent = 100.0f;
                }
                else
                {
                    this._controler.ModReadHis.StartTime = beginTime.ToString();
                }
                // The record count is a 16-bit value at offset 12. Zero also ends the read as no
                // data, even when StartTime was just updated.
                int recNumber = System.BitConverter.ToInt16(data, 12);
                if (recNumber == 0)
                {
                    _controler.commStatistic.CommDesc = "无数据";
                    _controler.commStatistic.ReceivePercent = 100.0f;
                }
                return true;
            }
            else
            {
                // This branch runs when CheckCmdNum saw exception code 8 or 3, so the reply has no
                // start time to read.
                _controler.commStatistic.CommDesc = "无数据";
                _controler.commStatistic.ReceivePercent = 100.0f;
                return true;
            }
        }

    }
}
