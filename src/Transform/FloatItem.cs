/*
 * Maps a decimal to a 32-bit float split across two registers, with the high word at the lower
 * address, and reads it back the same way.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Modbus.Data;

namespace Transform
{
    public class FloatItem : DecimalItem
    {
        public FloatItem(ItemType type) : base(type) { }

        public override int RegCount { get { return 2; } }
        public override decimal ValueConvert(List<ushort> data, int index)
        {
            // The second register's bytes go first so that, on a little-endian machine,
            // data[index] becomes the high half of the float; the result is rounded to three
            // decimals.
            List<byte> munu = new List<byte>();
            munu.AddRange(BitConverter.GetBytes(data[index + 1]));
            munu.AddRange(BitConverter.GetBytes(data[index]));

            decimal fp = Math.Round((decimal)BitConverter.ToSingle(munu.ToArray(), 0), 3);
            return fp;
        }
        public override void UpdateSource(ModbusDataCollection<ushort> list, decimal value)
        {
            // Example: 1.0 gives bytes 00 00 80 3F, so ModbusAddr gets 0x3F80 and ModbusAddr + 1
            // gets 0x0000.
            byte[] dataValue = BitConverter.GetBytes((float)value);
            ushort first = BitConverter.ToUInt16(dataValue, 0);
            ushort second = BitConverter.ToUInt16(dataValue, 2);

            list.UpdateItem(ModbusAddr, second);
            list.UpdateItem(ModbusAddr + 1, first);
        }
        public override ushort[] ValueToUshorts()
        {
            byte[] dataValue = BitConverter.GetBytes((float)ItemValue);
            ushort first = BitConverter.ToUInt16(dataValue, 0);
            ushort second = BitConverter.ToUInt16(dataValue, 2);
            ushort[] arr = new ushort[2];
            arr[0] = second;
            arr[1] = first;
            return arr;
        }
    }
}
