/*
 * Maps a decimal to a signed 32-bit integer across two registers, with the high word at ModbusAddr
 * and the low word at ModbusAddr + 1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Modbus.Data;

namespace Transform
{
    public class Int32Item : DecimalItem
    {
        public Int32Item(ItemType type) : base(type) { }

        public override int RegCount { get { return 2; } }

        public override decimal ValueConvert(List<ushort> data, int index)
        {
            // Appending the later register first puts the low word's bytes first, which
            // BitConverter on a little-endian machine expects.
            List<byte> munu = new List<byte>();
            munu.AddRange(BitConverter.GetBytes(data[index + 1]));
            munu.AddRange(BitConverter.GetBytes(data[index]));

            return BitConverter.ToInt32(munu.ToArray(),0);
        }
        public override void UpdateSource(ModbusDataCollection<ushort> list, decimal value)
        {
            // Example: 70000 is 0x00011170, so ModbusAddr gets 0x0001 and ModbusAddr + 1 gets
            // 0x1170; the cast throws OverflowException outside the int range.
            byte[] dataValue = BitConverter.GetBytes((int)value);

            ushort first = BitConverter.ToUInt16(dataValue, 0);
            ushort second = BitConverter.ToUInt16(dataValue, 2);

            list.UpdateItem(ModbusAddr, second);
            list.UpdateItem(ModbusAddr + 1, first);
        }
        public override ushort[] ValueToUshorts()
        {
            byte[] dataValue = BitConverter.GetBytes((int)ItemValue);
            ushort first = BitConverter.ToUInt16(dataValue, 0);
            ushort second = BitConverter.ToUInt16(dataValue, 2);
            ushort[] arr = new ushort[2];
            arr[0] = second;
            arr[1] = first;
            return arr;
        }
    }
}
