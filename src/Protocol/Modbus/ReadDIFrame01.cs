/*
 * Reads the meter's digital inputs with Modbus function 0x01 over serial framing. Each returned
 * bit is stored as a channel value placed after the analog channels in the meter's AIData array.
 */
using System;
using General;
using Device;
using Model.Meter;

namespace Protocol.Modbus
{
    /// <summary>
    /// 数字监测,数字输入帧
    /// </summary>
    public class ReadDIFrame01 : ModbusFrame
    {
        public ReadDIFrame01(Meter meter, int startAddr, int num)
            : base(meter)
        {
            int _indexSend = 0;
            _dataSend = new byte[8];
            _dataSend[_indexSend++] = (byte)_controler.viewModMeterInfo.RecAddress;
            _dataSend[_indexSend++] = 0x01;
            // Start address and count are sent big-endian, and only their low 16 bits fit in the
            // frame.
            _dataSend[_indexSend++] = (byte)(startAddr >> 8);
            _dataSend[_indexSend++] = (byte)(startAddr);
            _dataSend[_indexSend++] = (byte)(num >> 8);
            _dataSend[_indexSend++] = (byte)(num);
            AppendCRC(_dataSend, _indexSend);
        }

        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            int _indexData = 0;
            byte _MBID = (byte)data[_indexData++];
            byte _dataFun = (byte)data[_indexData++];
            byte _dataLength = (byte)data[_indexData++];

            _controler.DTime = DateTime.Now;
            // Digital channel i goes to AIData[ChNumber + i] and takes bit i % 8 of the current
            // data byte, which advances after every eighth channel. For example, with ChNumber 4
            // and i 9, bit 1 of data[4] fills AIData[13] as channel 10. The loop stops early when
            // either array runs out.
            for (int i = 0; i < _controler.viewModMeterInfo.OnOffChNumber; i++)
            {
                if (_indexData >= data.Length || i + _controler.viewModMeterInfo.ChNumber >= _controler.AIData.Length)
                    break;
                int bit = GetBitInByte(data[_indexData], i % 8);
                _controler.AIData[i + _controler.viewModMeterInfo.ChNumber].Chl = i + 1;
                _controler.AIData[i + _controler.viewModMeterInfo.ChNumber].value = bit;
                _controler.AIData[i + _controler.viewModMeterInfo.ChNumber].DecimalPoint = 2;
                if ((i + 1) % 8 == 0) _indexData++;
            }
            return true;
        }
    }
}
