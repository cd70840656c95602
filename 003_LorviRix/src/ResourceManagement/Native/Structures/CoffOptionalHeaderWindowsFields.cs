using System.Runtime.InteropServices;

namespace LorviRix.ResourceManagement.Native.Structures
{
    /// <summary>
    /// The Windows-specific fields of the optional header. T is the width of the image base and
    /// the stack and heap sizes: uint in PE32, ulong in PE32+.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CoffOptionalHeaderWindowsFields<T>
    {
        public T ImageBase;
        public uint SectionAlignment;
        public uint FileAlignment;
        public ushort MajorOperatingSystemVersion;
        public ushort MinorOperatingSystemVersion;
        public ushort MajorImageVersion;
        public ushort MinorImageVersion;
        public ushort MajorSubsystemVersion;
        public ushort MinorSubsystemVersion;
        public uint Win32VersionValue;
        public uint SizeOfImage;
        public uint SizeOfHeaders;
        public uint CheckSum;
        public ushort Subsystem;
        public DllCharacteristics DllCharacteristics;
        public T SizeOfStackReserve;
        public T SizeOfStackCommit;
        public T SizeOfHeapReserve;
        public T SizeOfHeapCommit;
        public uint LoaderFlags;
        public uint NumberOfRvaAndSizes;
    }
}
