using System;
using System.IO;
using LorviRix.Interfaces;

namespace LorviRix.Services
{
    /// <summary>
    /// Copies files in chunks, reporting progress, and tests for files and folders.
    /// </summary>
    public class Win32FileSystemService : IFileSystemService
    {
        private const int ChunkSize = 1024 * 1024;

        /// <summary>
        /// progressRoutine gets the percentage and the bytes copied so far after each chunk; when it
        /// returns false the copy stops and the partial file is removed.
        /// </summary>
        public void CopyFile(string srcPath, string destPath, bool overwrite, Func<int, long, bool> progressRoutine)
        {
            using (var source = File.OpenRead(srcPath))
            using (var dest = new FileStream(destPath, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write))
            {
                var buffer = new byte[ChunkSize];
                long copied = 0;
                int read;
                while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                {
                    dest.Write(buffer, 0, read);
                    copied += read;
                    var percent = source.Length == 0 ? 100 : (int)(copied * 100 / source.Length);
                    if (progressRoutine != null && !progressRoutine(percent, copied))
                    {
                        dest.Dispose();
                        File.Delete(destPath);
                        throw new OperationCanceledException($"Copy of '{srcPath}' to '{destPath}' was cancelled.");
                    }
                }
            }
        }

        public bool Exists(string path)
        {
            return File.Exists(path) || Directory.Exists(path);
        }
    }
}
