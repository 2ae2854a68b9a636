/*
 * Builds a clock-setting broadcast: address 0xFF, function 0x00, then 0x07 and two zero bytes. The
 * local time follows as year minus 2000, month, day, hour, minute and second, one byte each.
 * Eleven bytes leave two for the CRC, and no reply is awaited.
 */
using System;
using Device;

namespace Protocol.Rbus
{
    public class BroadCastFrame00 : RBusFrame
    {
        public BroadCastFrame00(Meter meter) : base(meter)
        {
            int pos = 0;

            DateTime noeTime = DateTime.Now; ;
            _dataSend = new byte[13];
            _dataSend[pos++] = 0xFF;
            _dataSend[pos++] = 0x00;
            _dataSend[pos++] = 0x07;
            _dataSend[pos++] = 0;
            _dataSend[pos++] = 0;
            _dataSend[pos++] = (byte)(noeTime.Year - 2000);
            _dataSend[pos++] = (byte)noeTime.Month;
            _dataSend[pos++] = (byte)noeTime.Day;
            _dataSend[pos++] = (byte)noeTime.Hour;
            _dataSend[pos++] = (byte)noeTime.Minute;
            _dataSend[pos++] = (byte)noeTime.Second;

            AppendCRC(_dataSend, pos);
            _needResponse = false;
        }
    }
}
