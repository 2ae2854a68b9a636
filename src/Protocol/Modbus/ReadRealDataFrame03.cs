/*
 * Reads analog values as 32-bit floats with a serial Modbus 0x03 request and writes them, rounded,
 * into the meter's AIData channels.
 */
using System;
using Device;
using General;
using Assistant;
using Model.Meter;

namespace Protocol.Modbus
{
	/// <summary>
	/// 读模拟量帧
	/// </summary>
	public class ReadRealDataFrame03 : ModbusFrame
	{
		public ReadRealDataFrame03(Meter meter, int startAddr, int num)
			: base(meter)
		{
			int _indexSend = 0;
			_dataSend = new byte[8];
			_dataSend[_indexSend++] = (byte)_controler.viewModMeterInfo.RecAddress;
			_dataSend[_indexSend++] = 0x03;
			_dataSend[_indexSend++] = (byte)(startAddr >> 8);
			_dataSend[_indexSend++] = (byte)(startAddr);
			_dataSend[_indexSend++] = (byte)(num >> 8);
			_dataSend[_indexSend++] = (byte)(num);
			AppendCRC(_dataSend, _indexSend);
		}

		protected override bool ParsePrivateData(byte[] data, uint len)
		{
			int _indexData = 0;
			byte _devID = (byte)data[_indexData++];
			byte _dataFun = (byte)data[_indexData++];
			// The byte count divided by 4 gives the number of floats; for example, 8 bytes give 2
			// channels.
			int _dataCount = (byte)data[_indexData++] / 4;

			_controler.DTime = DateTime.Now;
			// AIData is sized from the first reply only, and later replies reuse it. The loop
			// below also stops at its length or at the end of data.
			if (_controler.AIData == null)
			{
				_controler.AIData = new ChannelData[_dataCount];
				for (int i = 0; i < _dataCount; i++)
				{
					_controler.AIData[i] = new ChannelData();
					_controler.AIData[i].Chl = 0;
					_controler.AIData[i].value = 0.0f;
				}
			}

			for (int i = 0; i < _dataCount && i < _controler.AIData.Length && _indexData + 4 <= data.Length; i++)
			{

				// FloatStyle picks the byte reordering applied at _indexData before the float is
				// read. Style 0123 reads the bytes as they are, and any unlisted style is handled
				// like 1032.
				if (_controler.ModReadHis.FloatStyle == "1032")
				{
					Util.RevertByte1032(data, _indexData);
				}
				else if (_controler.ModReadHis.FloatStyle == "0123")
				{
				}
				else if (_controler.ModReadHis.FloatStyle == "2301")
				{
					Util.RevertByte2301(data, _indexData);
				}
				else if (_controler.ModReadHis.FloatStyle == "3210")//FloatStyle=3210
				{
					Util.RevertByte(data, _indexData);
				}
				else
				{
					Util.RevertByte1032(data, _indexData);
				}
				float value = BitConverter.ToSingle(data, _indexData);
				_indexData += 4;
				_controler.AIData[i].Chl = i + 1;
				_controler.AIData[i].value = (float)Math.Round(value, _controler.AIData[i].DecimalPoint);
			}
			return true;
		}
	}
}
