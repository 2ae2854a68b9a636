/*
 * Enum values 0 to 5 are the integer codes ReadFile parses from ItemType.
 */
using System;

namespace Transform
{
    public enum ItemType
    {
        Coil, Int16, Uint16, Int32, Uint32, Float
    }
    public class XlsItem
    {
        public string ItemName { get; set; }
        public ItemType ItemType { get; set; }
        public int RegIndex { get; set; }

    }
}
