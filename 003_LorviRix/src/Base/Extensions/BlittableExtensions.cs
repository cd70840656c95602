namespace LorviRix.Base.Extensions
{
    public static class BlittableExtensions
    {
        /// <summary>
        /// Reverses the bytes of the passed copy: int 0x11223344 becomes 0x44332211, and a one-byte
        /// value is unchanged.
        /// </summary>
        public static unsafe T ReverseEndianness<T>(this T value) where T: unmanaged
        {
            var pointer = (byte*)&value;
            var afterEndPointer = pointer + sizeof(T) - 1;
            while (pointer < afterEndPointer)
            {
                var tempByte = *pointer;
                *pointer = *afterEndPointer;
                *afterEndPointer = tempByte;
                ++pointer;
                --afterEndPointer;
            }

            return value;
        }
    }
}
