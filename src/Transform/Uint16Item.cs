/*
 * Maps a decimal to one unsigned 16-bit register with no byte reordering.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Modbus.Data;

namespace Transform
{
    public class Uint16Item : DecimalItem
    {
        public Uint16Item(ItemType type) : base(type) { }

        public override int RegCount { get { return 1; } }
        public override decimal ValueConvert(List<ushort> data, int index)
        {
            return (decimal)data[index];
        }
        public override void UpdateSource(ModbusDataCollection<ushort> list, decimal value)
        {
            // The cast drops any fraction and throws OverflowException for negatives or values
            // above 65535; the byte round trip leaves the value unchanged.
            byte[] dataValue = BitConverter.GetBytes((ushort)value);
            ushort first = BitConverter.ToUInt16(dataValue, 0);
            list.UpdateItem(ModbusAddr, first);

        }
        public override ushort[] ValueToUshorts()
        {
            return new ushort[1] { (ushort)ItemValue };
        }
    }
}
