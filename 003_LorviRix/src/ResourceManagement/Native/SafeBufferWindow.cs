/*
 * Exposes a sub-range of another SafeBuffer's memory as its own buffer, starting at an offset and
 * spanning a given size. It does not own or release that memory.
 */
using System.Runtime.InteropServices;

namespace LorviRix.ResourceManagement.Native
{
    internal class SafeBufferWindow : SafeBuffer
    {
        public SafeBufferWindow(SafeBuffer buffer, long offset, ulong size)
            : base(false)
        {
            SetHandle(buffer.DangerousGetHandle() + (int)offset);
            Initialize(size);
        }

        protected override bool ReleaseHandle()
        {
            return true;
        }

    }
}
