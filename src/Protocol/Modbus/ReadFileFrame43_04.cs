/*
 * Builds a Modbus TCP request with function 0x43 and a fixed body, and judges the reply by the
 * byte at offset 7 alone.
 */
using System;
using Model.Meter;
using General;
using Device;
using Assistant;

namespace Protocol.Modbus
{
    /// <summary>
    /// 读文件
    /// </summary>
    public class ReadFileFrame43_04 : ModbusFrame
    {
        public ReadFileFrame43_04(Meter meter)
            : base(meter)
        {
            int _indexSend = 0;
            _dataSend = new byte[24];
            PacketMBAPHeader(meter,_dataSend);            
            // The body starts at the function offset, right after the unit address that
            // PacketMBAPHeader wrote at byte 6.
            _indexSend = (int)TCP_FRAME_INDEX.FUNCTION;
            _dataSend[_indexSend++] = 0x43;//功能码
            _dataSend[_indexSend++] = 0x00;
            _dataSend[_indexSend++] = 0x03;
            _dataSend[_indexSend++] = 0x00;
            _dataSend[_indexSend++] = 0x12;
            _dataSend[_indexSend++] = 0x01;
            _dataSend[_indexSend++] = 0x00;
            _dataSend[_indexSend++] = 0x00;
            _dataSend[_indexSend++] = 0x00;
            _dataSend[_indexSend++] = 0x00;
            _dataSend[_indexSend++] = 0x00;
            _dataSend[_indexSend++] = 0x00;
            _dataSend[_indexSend++] = 0x01;//file count
            _dataSend[_indexSend++] = 0x20;
            _dataSend[_indexSend++] = 0x00;
            // Fifteen body bytes end the frame at 22. PacketTCPLength therefore stores a length of
            // 16, records 22 bytes to send from the 24-byte buffer and selects TCP mode.
            PacketTCPLength(_dataSend, _indexSend);
        }

        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            int _Tid = data[6];
            int _file_indentifier = data[7];
            int _reference_type = BitConverter.ToInt16(data, 8);
            int _file_number = BitConverter.ToInt32(data, 10);
            int _file_length = BitConverter.ToInt16(data, 14);
            // Byte 7 sits at the TCP function offset. The values 0x01, 0x11, 0x21, 0x31 and 0x41,
            // and the same values ending in 2, fail the reply; any other value passes.
            switch (_file_indentifier)
            {
                case 0x01:
                case 0x11:
                case 0x21:
                case 0x31:
                case 0x41:
                    return false;
                default:
                    break;
            }
            switch (_file_indentifier)
            {
                case 0x02:
                case 0x12:
                case 0x22:
                case 0x32:
                case 0x42:
                    return false;
                default:
                    break;
            }
            return true;
        }
    }
}
