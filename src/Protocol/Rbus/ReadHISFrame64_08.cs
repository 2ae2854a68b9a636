/*
 * Sends command 0x64 with subfunction 8 and a fixed four-byte argument, then walks the reply as a
 * list of dated text records. After a seven-byte header whose last byte is the record count, each
 * record is an 8-byte time followed by 24 bytes of UTF-16 text, decoded in turn.
 */
using System;
using System.Text;
using Device;
using General;
using Model.Meter;

namespace Protocol.Rbus
{
    public class ReadHISFrame64_08 : RBusFrame
    {
        public ReadHISFrame64_08(Meter meter)
            : base(meter)
        {
            int index = 0;

            _dataSend = new byte[11];
            _dataSend[index++] = (byte)meter.viewModMeterInfo.RecAddress; //地址
            _dataSend[index++] = 0x64;
            _dataSend[index++] = 0;
            _dataSend[index++] = 0;//dtl 预留给包长
            _dataSend[index++] = 0x08;
            _dataSend[index++] = 0x01;
            _dataSend[index++] = 0x00;
            _dataSend[index++] = 0x10;
            _dataSend[index++] = 0x00;

            // index is 9, so the declared length is 11, the array size, which leaves offsets 9 and
            // 10 for the CRC.
            PacketLength(_dataSend, index + 2);
            AppendCRC(_dataSend, index);
        }

        //分析读取到的数据
        protected override bool ParsePrivateData(byte[] data, UInt32 len)
        {
            _controler.ChlNum = 0; 
            int index = 0;
            // Header: function code, station, two-byte length, subfunction, one more byte, then
            // the record count, so records begin at offset 7.
            int fc = data[index++];
            int stn = data[index++];
            int splen = BitConverter.ToInt16(data, index); index += 2;
            int func = data[index++];
            int func_ch = data[index++];
            int num = data[index++];
            // Ends after num records or when a full 32-byte record no longer fits in the buffer.
            for (int i = 0; i < num && index + 32 <= data.Length; i++)
            {
                // The seventh time byte counts 125 ms steps. The eighth byte is skipped by the
                // 8-byte advance.
                DateTime dt = new DateTime(2000 + data[index], data[index + 1], data[index + 2], data[index + 3], data[index + 4], data[index + 5], data[index + 6] * 125);
                index += 8;
                // 24 bytes hold up to 12 UTF-16 characters; the text is cut at the first NUL.
                string txt = System.Text.UnicodeEncoding.Unicode.GetString(data, index, 24);
                index += 24;
                if (txt.Contains("\0"))
                {
                    txt = txt.Substring(0, txt.IndexOf("\0"));
                }
            }
            return true;
        }
    }
} 
