namespace LorviRix.Base
{
    /// <summary>
    /// Binary multiples: KiB is 1024 bytes and TiB is 1024^4 = 1,099,511,627,776, which is beyond
    /// int range.
    /// </summary>
    public static class ByteSizeConstants
    {
        public const int BitsPerByte = 8;

        public const ulong KiB = 1024;
        public const ulong MiB = KiB*1024;
        public const ulong GiB = MiB*1024;
        public const ulong TiB = GiB*1024;

        /// <summary>
        /// The same values as signed long, so long arithmetic needs no casts.
        /// </summary>
        public static class Long
        {
            public const long KiB = 1024;
            public const long MiB = KiB * 1024;
            public const long GiB = KiB * 1024 * 1024;
            public const long TiB = KiB * 1024 * 1024 * 1024;
        }
    }
}
