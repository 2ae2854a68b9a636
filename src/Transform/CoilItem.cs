/*
 * Describes one coil point by name, 1-based list position and Modbus address; ToString shows the
 * name.
 */
using System;

namespace Transform
{
    public class CoilItem
    {
        public ItemType ItemType { get { return ItemType.Coil; } }
        public int Index { get; set; }

        public string ItemName { get; set; }

        public int ModbusAddr { get; set; }

        public bool ItemValue { get; private set; }

        public override string ToString()
        {
            return ItemName;
        }

    }
}
