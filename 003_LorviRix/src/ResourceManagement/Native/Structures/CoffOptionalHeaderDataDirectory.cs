/*
 * A PE data directory entry: a relative virtual address and a byte size, laid out in declared
 * order.
 */
using System.Runtime.InteropServices;


namespace LorviRix.ResourceManagement.Native.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct CoffOptionalHeaderDataDirectory
    {
        public uint VirtualAddress;
        public uint Size;
    }
}
