using System;
using System.Linq;
using Microsoft.Win32.SafeHandles;
using Newtonsoft.Json;
using LorviRix.Base;

namespace LorviRix.Interfaces
{
    public interface IFileSystemService
    {
        /// <summary>
        /// Copies the file from it's source path to it's destination path, supporting no overwrite, and progress notification reporting.
        /// </summary>
        /// <param name="srcPath">The source path.</param>
        /// <param name="destPath">The destination path.</param>
        /// <param name="overwrite">if set to <c>true</c> [overwrite].</param>
        /// <param name="progressRoutine">The progress routine.  This delegate will take in two parameters.  The first parameter is the percent completed.  The second parameter is the file size.</param>
        void CopyFile(string srcPath, string destPath, bool overwrite, Func<int, long, bool> progressRoutine);

        bool Exists(string path);
    }
}
