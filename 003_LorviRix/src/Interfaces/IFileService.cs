using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;

namespace LorviRix.Interfaces
{
    public interface IFileService
    {
        string GetCurrentDirectory();
        void DeleteFilesAndDirectories(IList<string> locations);

        /// <summary>
        /// Copies files from srcPath to dstPath, replacing existing ones only when overwriteFiles
        /// is true; returns a long.
        /// </summary>
        long BackfillDirectory(string srcPath, string dstPath, bool overwriteFiles = false);

        DirectorySecurity DirectoryGetAccessControl(string path);

        DirectoryInfo CreateDirectory(string path, DirectorySecurity directorySecurity);

        void DirectorySetAccessControl(string path, DirectorySecurity sd);

        string[] GetDirectories(string path);

        string[] GetDirectories(string path, string pattern, SearchOption option = SearchOption.TopDirectoryOnly);

        string PathCombine(string path1, string path2);

        string PathCombine(string path1, string path2, string path3);

        string PathGetFileName(string path);

        /// <summary>
        /// Returns false instead of throwing when the file is missing or cannot be read.
        /// </summary>
        bool FileExistsAndCanRead(string file);

        string ReadAllText(string file);
        IList<string> ReadAllLines(string file);
        IEnumerable<string> ReadLines(string file);
        void WriteAllLines(string file, IEnumerable<string> lines);

        string GetDirectoryName(string path);
        
        bool DirectoryExists(string path);

        FileInfo[] DirectoryInfoGetFiles(string path, string searchPattern, SearchOption searchOption);

        IEnumerable<FileSystemInfo> DirectoryInfoGetFilesAndDirectories(string path, string searchPattern = "*");

        string PathGetFileNameWithoutExtension(string path);

        string PathGetExtension(string file);
        void FileCopy(string srcFile, string destFile);

        void FileCopy(string srcFile, string destFile, bool overwrite);

        long FileLength(string filePath);

        DirectoryInfo CreateDirectory(string path);

        /// <summary>
        /// Deletes everything under the path by default; returns whether the delete succeeded.
        /// </summary>
        bool DeleteDirectory(string path, bool recursivelyDelete = true);
        void MoveDirectory(string sourceDirName, string destDirName);

        string[] DirectoryGetFiles(string path);

        string[] DirectoryGetFiles(string path, string searchPattern, SearchOption searchOption);

        FileStream CreateFile(string path);

        StreamWriter CreateText(string path);

        FileStream OpenFile(string path, FileMode fileMode);

        FileStream OpenFile(string path, FileMode fileMode, FileAccess access, FileShare share);

        StreamReader OpenText(string fullDiskPath);

        FileStream OpenRead(string path);

        IEnumerable<string> DirectoryEnumerateFileSystemEntries(string path);

        void MoveFile(string sourceFileName, string destFileName);

        void DeleteFile(string destFileName);

        void WriteAllText(string path, string contents);

        void WriteAllBytes(string path, byte[] bytes);

        bool CanReadFile(string path);

        bool CanAccessDirectory(string path);

        /// <summary>
        /// Checks for read, write and delete permission on the directory.
        /// </summary>
        bool DirectoryHasPermissionForRwd(string path);



        /// <summary>
        /// Gets the FileStream for the specified file name, stored locally or accessed via a UNC path. 
        /// </summary>
        /// <param name="path">The file to be opened for reading.</param>
        /// <param name="mode">A <see cref="T:System.IO.FileMode" /> value that specifies whether a file is created if one does not exist, and determines whether the contents of existing files are retained or overwritten.</param>
        /// <param name="access">A <see cref="T:System.IO.FileAccess" /> value that specifies the operations that can be performed on the file.</param>
        /// <param name="share">A <see cref="T:System.IO.FileShare" /> value specifying the type of access other threads have to the file.</param>
        /// <returns>FileStream wrapper </returns>
        IFileStream GetFileStream(string path, FileMode mode, FileAccess access, FileShare share = FileShare.Read);

        /// <summary>
        /// Wraps a handle that is already open; access has to match how the handle was opened.
        /// </summary>
        IFileStream GetFileStream(SafeHandle fileHandle, FileAccess access);

        /// <summary>
        /// Builds a path for filename inside the temp folder.
        /// </summary>
        string GetTempFilename(string filename);

        string GetTempPath();

        long GetFreeSpace(string drive);

        IEnumerable<string> DirectoryEnumerateFiles(string path, string pattern = "*", SearchOption option = SearchOption.TopDirectoryOnly);

        DateTime GetLastWriteTimeUtc(string path);

        /// <summary>
        /// Creates a test file and deletes it again, to prove the location can be written to.
        /// </summary>
        void AttemptToCreateFileAndCleanup(string testFileName);

        string GetParentDirectory(string path);
        DateTime GetFileCreationTime(string path);
        DriveInfo[] GetDrives();
        string GetFileVersionString(string path);
        bool IsPathRooted(string path);

        /// <summary>
        /// This method does NOT work on network drives.
        /// </summary>
        /// <param name="driveName"></param>
        /// <returns></returns>
        ulong GetDriveFreeSpaceInBytes(string driveName);
        /// <summary>
        /// This method does NOT work on network drives.
        /// </summary>
        /// <param name="driveName"></param>
        /// <returns></returns>
        ulong GetDriveTotalSpaceInBytes(string driveName);
        DirectoryInfo GetDirectory(string path);

        string PathGetPathRoot(string path);

        /// <summary>
        /// Returns a list of directories and files from the given path up to root,
        /// where the first item is the path and the last item is the root directory.
        /// So if path is C:\Temp\space space\Filename, this method will return
        /// [C:\Temp\space space\Filename, C:\Temp\space space, C:\Temp, C:\].
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        IEnumerable<string> GetPathAncestry(string path);
    }

    /// <summary>
    /// File stream that also exposes SetLength and its native handle.
    /// </summary>
    public interface IFileStream : IStream
    {
        void SetLength(long value);
        Microsoft.Win32.SafeHandles.SafeFileHandle SafeFileHandle { get; }
    }
}
