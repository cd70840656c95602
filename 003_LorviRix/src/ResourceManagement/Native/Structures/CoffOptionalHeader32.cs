/*
 * Sequential layout of the 32-bit optional header, read straight from the view. Only this variant
 * has BaseOfData, and the interface exposes the data directory count.
 */
using System.Runtime.InteropServices;

namespace LorviRix.ResourceManagement.Native.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct CoffOptionalHeader32 : IOptionalHeader
    {
        public CoffOptionalHeaderStandardFields StandardFields;
        public uint BaseOfData;
        public CoffOptionalHeaderWindowsFields<uint> WindowsFields;

        uint IOptionalHeader.NumberOfRvaAndSize => WindowsFields.NumberOfRvaAndSizes;
    }
}
