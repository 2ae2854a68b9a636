/*
 * Defines the shared shape of a register-backed point and a factory that picks its subclass from
 * an ItemType. Subclasses override RegCount, ValueConvert, UpdateSource and ValueToUshorts to map
 * a decimal to one or two 16-bit registers and back. The base versions treat the point as one raw
 * register, write nothing on update and serialize to a single zero word.
 */
using System;
using System.Collections.Generic;
using Modbus.Data;

namespace Transform
{
    public class DecimalItem
    {
        public DecimalItem(ItemType type)
        {
            ItemType = type;
        }
        public ItemType ItemType { get; private set; }
        public virtual int RegCount { get { return 1; } }

        public int Index { get; set; }

        public string ItemName { get; set; }

        public int ModbusAddr { get; set; }

        public decimal ItemValue { get; protected set; }

        /// <summary>
        /// Stores only the in-memory value; pushing it into a live register store is done
        /// separately through UpdateSource.
        /// </summary>
        public void SetValueFromRT(decimal va)
        {
            ItemValue = va;
        }
        public override string ToString()
        {
            return ItemName;
        }

        public virtual decimal ValueConvert(List<ushort> data, int index)
        {
            return (decimal)data[index];
        }
        public virtual void UpdateSource(ModbusDataCollection<ushort> list, decimal value)
        {
        }
        public virtual ushort[] ValueToUshorts()
        {
            ushort[] arr = new ushort[1];
            return arr;
        }
    }

    public class ItemFactory
    {
        /// <summary>
        /// Returns null for Coil or any undefined code, so a caller that dereferences the result
        /// throws.
        /// </summary>
        public static DecimalItem CreatDecimalItem(ItemType type)
        {
            switch (type)
            {
                case ItemType.Int16:
                    return new Int16Item(type);
                case ItemType.Uint16:
                    return new Uint16Item(type);
                case ItemType.Int32:
                    return new Int32Item(type);
                case ItemType.Uint32:
                    return new Uint32Item(type);
                case ItemType.Float:
                    return new FloatItem(type);
                default:
                   return null;
            }
        }
    }
}
