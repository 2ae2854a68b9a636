// Stand-in for the NModbus library in this project (NModbus is not served here), written from its
// callers in src/Transform: only DataStoreFactory.CreateDataStore(coils, registers),
// DataStore.HoldingRegisters and ModbusDataCollection<T>.UpdateItem(address, value).
// Indexing as in NModbus: a collection holds an unused item at index 0, so register k of the list
// handed to CreateDataStore (k = 0, 1, ...) sits at index k + 1. Transform numbers its items from 1
// (DecimalItem.ModbusAddr, first item at 1) and writes them with UpdateItem(ModbusAddr, ...), so
// the start image and the updates agree. A read at protocol address A returns index A + 1, i.e.
// the item at ModbusAddr M is read at address M - 1 (register M, reference 4xxxx = 40000 + M).
using System;
using System.Collections.Generic;

namespace Modbus.Data
{
    /// <summary>Register or coil values, 1-based: index 0 is a dummy that is never served.</summary>
    public class ModbusDataCollection<T>
    {
        private readonly List<T> _items = new List<T>();
        private readonly object _sync = new object();

        internal ModbusDataCollection(IEnumerable<T> data)
        {
            _items.Add(default(T));
            if (data != null)
                _items.AddRange(data);
        }

        /// <summary>Sets the value at a 1-based index (1 .. number of values).</summary>
        public void UpdateItem(int index, T value)
        {
            lock (_sync)
            {
                if (index < 1 || index >= _items.Count)
                    throw new ArgumentOutOfRangeException("index", index, "1.." + (_items.Count - 1));
                _items[index] = value;
            }
        }

        /// <summary>Values for protocol addresses start .. start + count - 1 (indexes start + 1 ...);
        /// false when they run past the last value.</summary>
        internal bool TryRead(int start, int count, out T[] values)
        {
            lock (_sync)
            {
                values = null;
                if (start < 0 || count < 0 || start + count > _items.Count - 1)
                    return false;
                values = _items.GetRange(start + 1, count).ToArray();
                return true;
            }
        }
    }

    /// <summary>The values a slave serves. Only holding registers are served (function 03).</summary>
    public class DataStore
    {
        internal DataStore(IEnumerable<ushort> registers)
        {
            HoldingRegisters = new ModbusDataCollection<ushort>(registers);
        }

        public ModbusDataCollection<ushort> HoldingRegisters { get; private set; }
    }

    public static class DataStoreFactory
    {
        /// <summary>A store whose holding registers are <paramref name="registers"/> from index 1 on.
        /// The coils are accepted as Transform passes them and not served (function 01 is not answered).</summary>
        public static DataStore CreateDataStore(IList<bool> coils, IList<ushort> registers)
        {
            return new DataStore(registers);
        }
    }
}
