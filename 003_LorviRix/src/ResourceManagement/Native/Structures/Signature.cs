namespace LorviRix.ResourceManagement.Native.Structures
{
    /// <summary>
    /// 17744 is 0x4550, the bytes "PE" read as a little-endian value; the 4-byte signature also has
    /// two zero bytes after them.
    /// </summary>
    public static class Signature
    {
        /// <summary>
        /// PE Signature Value
        /// </summary>
        public const uint Value = 17744;
        /// <summary>
        /// The file offset of the PE Signature
        /// </summary>
        public const uint Offset = 60;
    }
}
