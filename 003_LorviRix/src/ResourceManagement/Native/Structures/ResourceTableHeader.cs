/*
 * Header of a PE resource directory table, laid out sequentially; the name and ID entry counts
 * tell how many directory entries follow it, name entries first.
 */
using System.Runtime.InteropServices;


namespace LorviRix.ResourceManagement.Native.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct ResourceTableHeader
    {
        public uint Characteristics;
        public uint TimeStamp;
        public ushort MajorVersion;
        public ushort MinorVersion;
        public ushort NumberOfNameEntries;
        public ushort NumberOfIdEntries;
    }
}
