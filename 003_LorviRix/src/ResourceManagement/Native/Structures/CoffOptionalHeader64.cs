/*
 * Sequential layout of the 64-bit optional header. It has no BaseOfData, and its Windows fields
 * use ulong widths.
 */
using System.Runtime.InteropServices;

namespace LorviRix.ResourceManagement.Native.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct CoffOptionalHeader64 : IOptionalHeader
    {
        public CoffOptionalHeaderStandardFields StandardFields;
        public CoffOptionalHeaderWindowsFields<ulong> WindowsFields;

        uint IOptionalHeader.NumberOfRvaAndSize => WindowsFields.NumberOfRvaAndSizes;
    }
}
