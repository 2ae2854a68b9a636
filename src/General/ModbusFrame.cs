/*
 * Base class for the Modbus request and response frames. Subclass constructors fill _dataSend and
 * then call AppendCRC for serial framing, or PacketMBAPHeader and PacketTCPLength for TCP framing.
 * Whichever of these runs last sets _mbType. Check and ParseFloatData read that mode to decide
 * whether to verify a CRC and where the function byte and data sit, so the frame must be built
 * before its reply is checked.
 */
using System;
using Device;
using Assistant;
using Model.Meter;

namespace General
{
	public class ModbusFrame : Frame
	{
		protected Meter _controler = null;
		protected MB_TYPE _mbType = MB_TYPE.TCP;

		/// <summary>
		/// Byte offsets in a TCP reply. The 6-byte MBAP header puts the unit address at 6, so each
		/// offset here is 6 more than its serial counterpart in MB_FRAME_INDEX.
		/// </summary>
		public enum TCP_FRAME_INDEX
		{
			START = 0,
			SESSIONID = 0,
			PROTOCOLID = 2,
			DATALEN = 4,
			DEVICEADDR = 6,
			FUNCTION = 7,
			DATA = 8,
			EXCEPTION = 9,
			RECEIVEDATA = 9
		}

		public enum MB_FRAME_INDEX
		{
			START = 0,
			DEVICEADDR = 0,
			FUNCTION = 1,
			DATA = 2,
			EXCEPTION = 3,
			RECEIVEDATA = 3
		}

		public enum MB_TYPE
		{
			SERIAL = 0,
			TCP = 1
		}

        public ModbusFrame(CommDevice meter)
            : base(meter)
        {
            _controler = (Meter)meter;
        }

		protected virtual void ParseException(byte code)
		{
			string str;
			switch (code)
			{
				case 0x01:
					str = "功能代码非法";
					break;
				case 0x02:
					str = "数据地址非法";
					break;
				case 0x03:
					str = "数据数值非法";
					break;
				case 0x04:
					str = "从机设备故障";
					break;
				case 0x05:
					str = "确认";
					break;
				case 0x06:
					str = "从机设备忙";
					break;
				case 0x07:
					str = "否定";
					break;
				case 0x08:
					str = "内存奇偶校验错误";
					break;
				default:
					str = "未知错误";
					break;
			}
			Syslog.Instance.CommLog(Syslog.LOG_LEVEL.COMM_FRAME_CHKERROR, ("MODBUS异常：" + str));
		}

		protected override bool Check()
		{
			bool _checkResult = true;
			byte func_No;
			if (_mbType == ModbusFrame.MB_TYPE.TCP)
			{
				func_No = dataReceive[(int)TCP_FRAME_INDEX.FUNCTION];
			}
			else
			{
				_checkResult &= CheckCRC();
				if (_checkResult == false)
					return false;
				func_No = dataReceive[(int)MB_FRAME_INDEX.FUNCTION];
			}

			// A set high bit in the function byte marks an exception reply. Its low seven bits go
			// to ParseException and the check fails.
			if ((func_No & 0x80) == 0x80)
			{
				byte exceptionCode = (byte)(func_No & 0x7f);
				ParseException(exceptionCode);
				return false;
			}
			return _checkResult;
		}

        protected byte[] GetFloatByte(float value)
        {
            byte[] _ret = new byte[4];
            _ret = BitConverter.GetBytes(value);
            Util.RevertByte(_ret, 0);
            return _ret;
        }

        protected byte[] GetIntergerByte(int value)
        {
            byte[] _ret = new byte[2];
            _ret = BitConverter.GetBytes(value);
            Util.RevertCoilByte(_ret, 0);
            return _ret;
        }


        /// <summary>
        /// Writes the 7-byte TCP prefix with a placeholder length of 6. PacketTCPLength must run
        /// after the body is written, so that it overwrites bytes 4 and 5.
        /// </summary>
        protected void PacketMBAPHeader(CommDevice meter, byte[] data)
        {
            int _indexSend = 0;
            data[_indexSend++] = 0;    //session id
            data[_indexSend++] = 0;
            data[_indexSend++] = 0;    //protocol id
            data[_indexSend++] = 0;
            data[_indexSend++] = 0;    //length
            data[_indexSend++] = 6;    //length
            data[_indexSend++] = (byte)meter.viewModMeterInfo.RecAddress;
        }

        protected void PacketTCPLength(byte[] data, int lenSend)
        {
            // The MBAP length counts the bytes after the length field, hence minus 6. For example,
            // lenSend 22 gives 16, stored big-endian in bytes 4 and 5.
            int _lenCore = lenSend - 6;
            data[(int)TCP_FRAME_INDEX.DATALEN] = (byte)(_lenCore >> 8);
            data[5] = (byte)(_lenCore);
            _lenSend = (uint)lenSend;
            _mbType = MB_TYPE.TCP;
        }

        /// <summary>
        /// Computes the CRC over the first len bytes and stores it at len and len+1, so the buffer
        /// needs len+2 bytes. The serial frames use 6 + 2 = 8.
        /// </summary>
        protected void AppendCRC(byte[] data, int len)
        {
            CRC.DoCRC(data, len);
            data[len] = CRC.CRCResult[1];
            data[len + 1] = CRC.CRCResult[0];
            _mbType = MB_TYPE.SERIAL;
        }
		protected void ParseFloatData(ChannelData[] channelData, byte[] data)
		{
			int _index;
			if (_mbType == ModbusFrame.MB_TYPE.TCP)
			{
				// The +1 skips the byte-count field, so TCP data starts at 9 and serial data at 3.
				_index = (int)TCP_FRAME_INDEX.DATA + 1;
			}
			else
			{
				_index = (int)MB_FRAME_INDEX.DATA + 1;
			}

			for (int i = 0; _index + 4 <= data.Length && i < channelData.Length; )
			{
                Util.RevertByte(data, _index);
				channelData[i++].value = BitConverter.ToSingle(data, _index);
				_index += 4;
			}
		}

		protected override bool RemoveMagic(byte[] data, out byte[] dataOut)
		{
			dataOut = data;
			return true;
		}

		/**
		 * @brief 获得指定字节某一位,bitindex 0 ~ 7
		 */
        public static byte GetBitInByte(byte bt, int bitindex)
        {
            // Shifting left and casting to byte drops every bit above bitindex; shifting right by
            // 7 then leaves only that bit. For example, bt 0x04 with bitindex 2 gives 0x04<<5 =
            // 0x80, then >>7 = 1.
            return (byte)((byte)(bt << (7 - bitindex)) >> 7);
        }
    }
}
