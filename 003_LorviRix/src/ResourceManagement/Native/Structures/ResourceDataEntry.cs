/*
 * A PE resource data entry giving the RVA, byte size and code page of one resource's raw data.
 */
using System.Runtime.InteropServices;


namespace LorviRix.ResourceManagement.Native.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct ResourceDataEntry
    {
        public uint DataRva;
        public uint Size;
        public uint CodePage;
        public uint Reserved;
    }
}
