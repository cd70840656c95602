using System.Runtime.InteropServices;

namespace LorviRix.ResourceManagement.Native.Structures
{
    /// <summary>
    /// The COFF file header, 20 bytes, directly after the PE signature; the optional header
    /// follows it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CoffHeader
    {
        public MachineType Machine;
        public ushort NumberOfSections;
        public uint TimeDateStamp;
        public uint PointerToSymbolTable;
        public uint NumberOfSymbols;
        public ushort SizeOfOptionalHeader;
        public ushort Characteristics;
    }
}
