using System.Runtime.InteropServices;

namespace LorviRix.ResourceManagement.Native.Structures
{
    /// <summary>
    /// One entry of a group icon resource, 14 bytes with no padding; it names the icon resource
    /// that holds the image by its id.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct GroupIconDirectoryEntry
    {
        public byte Width;
        public byte Height;
        public byte ColorCount;
        public byte Reserved;
        public ushort Planes;
        public ushort BitCount;
        public uint BytesInRes;
        public ushort Id;
    }
}
