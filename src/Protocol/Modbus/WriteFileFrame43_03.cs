/*
 * Builds a Modbus TCP request with function 0x43 and a fixed 23-byte body. It checks the reply by
 * the byte at offset 7, in the same way as ReadFileFrame43_04.
 */
using System;
using General;
using Device;

namespace Protocol.Modbus
{
	/// <summary>
	/// 写文件
	/// </summary>
	public class WriteFileFrame43_03 : ModbusFrame
	{
		public WriteFileFrame43_03(Meter meter,byte[] data)
			: base(meter)
		{
			int _indexSend = 0;
			_dataSend = new byte[32];
            PacketMBAPHeader(meter, _dataSend);            
            // Writing resumes at the function offset, right after the unit address that
            // PacketMBAPHeader put at byte 6.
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
            _dataSend[_indexSend++] = 0x00;
            _dataSend[_indexSend++] = 0x00;
            _dataSend[_indexSend++] = 0x00;
            _dataSend[_indexSend++] = 0x00;
            _dataSend[_indexSend++] = 0x00;
            _dataSend[_indexSend++] = 0x01;
            _dataSend[_indexSend++] = 0x20;
            _dataSend[_indexSend++] = 0x00;
            // The body ends at 30, so the MBAP length becomes 24 and 30 of the 32 buffer bytes are
            // sent. PacketTCPLength must come last, because it overwrites the placeholder length
            // and sets TCP mode, which Check relies on to skip the CRC.
            PacketTCPLength(_dataSend, _indexSend);
        }

        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            int _Tid = data[6];
            int _file_indentifier = data[7];
            int _reference_type = BitConverter.ToInt16(data, 8);
            int _file_number = BitConverter.ToInt32(data, 10);
            int _file_length = BitConverter.ToInt16(data, 14);
            // Identifiers with a high digit from 0 to 4 and a low digit of 1 or 2 fail the reply.
            // Any other value of byte 7 counts as success.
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
