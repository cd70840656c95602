namespace LorviRix.ResourceManagement.Native.Structures
{
    internal struct CoffOptionalHeaderStandardFields
    {
        /// <summary>
        /// The magic value tells the PE32 layout (0x10b) from the PE32+ layout (0x20b); the fields
        /// that follow differ in width between the two.
        /// </summary>
        public const ushort Magic32 = 0x10b;
        public const ushort Magic64 = 0x20b;
        public ushort Magic;
        public byte MajorLinkerVersion;
        public byte MinorLinderVersion;
        public uint SizeOfCode;
        public uint SizeOfInitializedData;
        public uint SizeOfUninitializedData;

        /// <summary>
        /// The RVA of the code entry point. This is used for native and CIL applications.
        /// </summary>
        public uint AddressOfEntryPoint;
        /// <summary>
        /// BaseOfCode is the last standard field both formats share; PE32 has an extra BaseOfData
        /// field after it, which this struct does not hold.
        /// </summary>
        public uint BaseOfCode;
    }
}
