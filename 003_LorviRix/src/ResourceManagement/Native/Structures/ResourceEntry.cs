/*
 * Mirrors an 8-byte resource directory entry in which each of the two fields uses its high bit as
 * a tag. A set bit means a name offset or a sub-table offset, and a clear bit means an id or a
 * data entry offset. Each getter returns null when the tag does not match, and otherwise returns
 * the value with the bit removed.
 */
using System.Runtime.InteropServices;

namespace LorviRix.ResourceManagement.Native.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct ResourceEntry
    {
        private uint _idOrNameOffset;
        private uint _dataOrTableOffset;

        private const uint HighBit = 0x80000000;

        public uint? Id
        {
            get { return ValidIfHighBitIs(false, _idOrNameOffset); }
            set { _idOrNameOffset = value.Value; }
        }

        public uint? DataEntryOffset
        {
            get { return ValidIfHighBitIs(false, _dataOrTableOffset); }
            set { _dataOrTableOffset = value.Value; }
        }

        public uint? NameOffset
        {
            get { return ValidIfHighBitIs(true, _idOrNameOffset); }
            set { _idOrNameOffset = value.Value | HighBit; }
        }

        public uint? SubTableOffset
        {
            get { return ValidIfHighBitIs(true, _dataOrTableOffset); }
            set { _dataOrTableOffset = value.Value | HighBit; }
        }

        private static uint? ValidIfHighBitIs(bool isSet, uint value)
        {
            // For example, 0x80000010 gives NameOffset 0x10 and Id null.
            return (value & HighBit) != 0 != isSet
                ? (uint?)null
                : value & ~HighBit;
        }
    }
}
