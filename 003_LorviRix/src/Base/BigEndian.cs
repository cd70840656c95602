using LorviRix.Base.Extensions;

namespace LorviRix.Base
{
    /// <summary>
    /// Holds a value in big-endian order whatever the platform's byte order, with implicit
    /// conversions to and from T.
    /// </summary>
    public struct BigEndian<T> where T : unmanaged
    {
        /// <summary>
        /// Create big endian by converting platform endianness value to big endian.
        /// </summary>
        public BigEndian(T value)
        {
            _value = BigEndian<T>.Convert(value);
        }

        private readonly T _value;

        /// <summary>
        /// Convert the stored big endian value to platform endianness.
        /// </summary>
        public static implicit operator T(BigEndian<T> bigEndian) => BigEndian<T>.Convert(bigEndian._value);

        /// <summary>
        /// Create big endian by converting platform endianness value to big endian.
        /// </summary>
        public static implicit operator BigEndian<T>(T littleEndian) => new BigEndian<T>(littleEndian);
        
        /// <summary>
        /// Reversing is its own inverse, so this one function works both ways. On big-endian
        /// platforms it does nothing.
        /// </summary>
        private static readonly System.Func<T, T> Convert = System.BitConverter.IsLittleEndian ? (System.Func<T, T>) BlittableExtensions.ReverseEndianness : (v => v);
    }
}
