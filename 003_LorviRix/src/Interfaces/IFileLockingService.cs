using System;

namespace LorviRix.Interfaces
{
    public interface IFileLockingService
    {
        /// <summary>
        /// Locks the file denoted by specified handle using given lock attributes.
        /// </summary>
        IDisposable Aquire(IntPtr fileHandle, FileLockType type, long offset = 0, long? length = null);
    }

    public enum FileLockType
    {
        Shared = 0,
        Exclusive = 1
    }
}
