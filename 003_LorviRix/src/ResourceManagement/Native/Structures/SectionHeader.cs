/*
 * Sequential layout of a section table entry, with the 8-byte name stored as a ulong. The Name
 * getter decodes those bytes as UTF-8 and trims trailing NULs, so ".rsrc" compares equal. The
 * setter pads the value with NULs to 8 characters before packing it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LorviRix.ResourceManagement.Native.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct SectionHeader
    {
        private ulong _nameBuffer;
        public uint VirtualSize;
        public uint VirtualAddress;
        public uint SizeOfRawData;
        public uint PointerToRawData;
        public uint PointerToRelocations;
        public uint PointerToLineNumbers;
        public ushort NumberOfRelocations;
        public ushort NumberOfLineNumbers;
        public SectionCharacteristics Characteristics;

        public string Name
        {
            get
            {
                var bytes = BitConverter.GetBytes(_nameBuffer);
                return Encoding.UTF8.GetString(bytes).TrimEnd('\0');
            }
            set { _nameBuffer = BitConverter.ToUInt64(Encoding.UTF8.GetBytes((value ?? "").PadRight(8, '\0')), 0); }
        }

    }
}
