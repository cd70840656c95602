/*
 * Byte-level helpers for unmanaged values: ReverseEndianness swaps the bytes of its by-value copy
 * end to end, and WriteBinaryStruct writes raw bytes in machine order, so output in a fixed byte
 * order needs reversing first.
 */
using System.IO;

namespace LorviRix.Base.Extensions
{
    public static class BlittableExtensions
    {
        public static unsafe T ReverseEndianness<T>(this T value) where T: unmanaged
        {
            var pointer = (byte*)&value;
            var afterEndPointer = pointer + sizeof(T) - 1;
            // For a 4-byte 0x01020304 this yields 0x04030201; one-byte types come back unchanged.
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

        /// <summary>
        /// Writes the value's bytes as they lie in memory, sizeof(T) of them.
        /// </summary>
        public static unsafe void WriteBinaryStruct<T>(this Stream stream, T value) where T : unmanaged
        {
            var bytes = new byte[sizeof(T)];
            fixed (byte* pointer = bytes)
            {
                *(T*)pointer = value;
            }

            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
