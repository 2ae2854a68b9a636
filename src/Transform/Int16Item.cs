/*
 * Maps a decimal to one signed 16-bit register through its two's-complement bits, so negative
 * values fit the unsigned register store.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Modbus.Data;

namespace Transform
{
    public class Int16Item : DecimalItem
    {
        public Int16Item(ItemType type) : base(type) { }

        public override int RegCount { get { return 1; } }
        public override decimal ValueConvert(List<ushort> data, int index)
        {
            // Reinterprets the raw register bits as signed, so 0xFFFF reads back as -1.
            List<byte> munu = new List<byte>();
            munu.AddRange(BitConverter.GetBytes(data[index]));
            return BitConverter.ToInt16(munu.ToArray(), 0);
        }
        public override void UpdateSource(ModbusDataCollection<ushort> list, decimal value)
        {
            // The decimal-to-short cast drops any fraction and throws OverflowException outside
            // -32768 to 32767.
            byte[] dataValue = BitConverter.GetBytes((short)value);

            ushort first = BitConverter.ToUInt16(dataValue, 0);
            list.UpdateItem(ModbusAddr, first);
        }
        public override ushort[] ValueToUshorts()
        {
            // Uses the same encoding as UpdateSource, applied to the stored ItemValue.
            byte[] dataValue = BitConverter.GetBytes((short)ItemValue);

            ushort first = BitConverter.ToUInt16(dataValue, 0);

            ushort[] arr = new ushort[1];
            arr[0] = first;
            return arr;
        }
    }
}
