using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using Microsoft.Win32.SafeHandles;
using LorviRix.Interfaces;

namespace LorviRix.Services
{
    /// <summary>
    /// IFileService over System.IO.
    /// </summary>
    public class FileService : IFileService
    {
        public string GetCurrentDirectory() => Directory.GetCurrentDirectory();

        public void DeleteFilesAndDirectories(IList<string> locations)
        {
            foreach (var location in locations)
            {
                if (Directory.Exists(location))
                    Directory.Delete(location, true);
                else if (File.Exists(location))
                    File.Delete(location);
            }
        }

        public long BackfillDirectory(string srcPath, string dstPath, bool overwriteFiles = false)
        {
            long copied = 0;
            Directory.CreateDirectory(dstPath);
            foreach (var file in Directory.GetFiles(srcPath))
            {
                var target = Path.Combine(dstPath, Path.GetFileName(file));
                if (overwriteFiles || !File.Exists(target))
                {
                    File.Copy(file, target, overwriteFiles);
                    copied++;
                }
            }
            foreach (var directory in Directory.GetDirectories(srcPath))
                copied += BackfillDirectory(directory, Path.Combine(dstPath, Path.GetFileName(directory)), overwriteFiles);
            return copied;
        }

        public DirectorySecurity DirectoryGetAccessControl(string path) => Directory.GetAccessControl(path);
        public DirectoryInfo CreateDirectory(string path, DirectorySecurity directorySecurity) => Directory.CreateDirectory(path, directorySecurity);
        public void DirectorySetAccessControl(string path, DirectorySecurity sd) => Directory.SetAccessControl(path, sd);
        public string[] GetDirectories(string path) => Directory.GetDirectories(path);
        public string[] GetDirectories(string path, string pattern, SearchOption option = SearchOption.TopDirectoryOnly) => Directory.GetDirectories(path, pattern, option);
        public string PathCombine(string path1, string path2) => Path.Combine(path1, path2);
        public string PathCombine(string path1, string path2, string path3) => Path.Combine(path1, path2, path3);
        public string PathGetFileName(string path) => Path.GetFileName(path);
        public bool FileExistsAndCanRead(string file) => File.Exists(file) && CanReadFile(file);
        public string ReadAllText(string file) => File.ReadAllText(file);
        public IList<string> ReadAllLines(string file) => File.ReadAllLines(file);
        public IEnumerable<string> ReadLines(string file) => File.ReadLines(file);
        public void WriteAllLines(string file, IEnumerable<string> lines) => File.WriteAllLines(file, lines);
        public string GetDirectoryName(string path) => Path.GetDirectoryName(path);
        public bool DirectoryExists(string path) => Directory.Exists(path);
        public FileInfo[] DirectoryInfoGetFiles(string path, string searchPattern, SearchOption searchOption) => new DirectoryInfo(path).GetFiles(searchPattern, searchOption);
        public IEnumerable<FileSystemInfo> DirectoryInfoGetFilesAndDirectories(string path, string searchPattern = "*") => new DirectoryInfo(path).GetFileSystemInfos(searchPattern);
        public string PathGetFileNameWithoutExtension(string path) => Path.GetFileNameWithoutExtension(path);
        public string PathGetExtension(string file) => Path.GetExtension(file);
        public void FileCopy(string srcFile, string destFile) => File.Copy(srcFile, destFile);
        public void FileCopy(string srcFile, string destFile, bool overwrite) => File.Copy(srcFile, destFile, overwrite);
        public long FileLength(string filePath) => new FileInfo(filePath).Length;
        public DirectoryInfo CreateDirectory(string path) => Directory.CreateDirectory(path);

        public bool DeleteDirectory(string path, bool recursivelyDelete = true)
        {
            try
            {
                Directory.Delete(path, recursivelyDelete);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        public void MoveDirectory(string sourceDirName, string destDirName) => Directory.Move(sourceDirName, destDirName);
        public string[] DirectoryGetFiles(string path) => Directory.GetFiles(path);
        public string[] DirectoryGetFiles(string path, string searchPattern, SearchOption searchOption) => Directory.GetFiles(path, searchPattern, searchOption);
        public FileStream CreateFile(string path) => File.Create(path);
        public StreamWriter CreateText(string path) => File.CreateText(path);
        public FileStream OpenFile(string path, FileMode fileMode) => File.Open(path, fileMode);
        public FileStream OpenFile(string path, FileMode fileMode, FileAccess access, FileShare share) => File.Open(path, fileMode, access, share);
        public StreamReader OpenText(string fullDiskPath) => File.OpenText(fullDiskPath);
        public FileStream OpenRead(string path) => File.OpenRead(path);
        public IEnumerable<string> DirectoryEnumerateFileSystemEntries(string path) => Directory.EnumerateFileSystemEntries(path);
        public void MoveFile(string sourceFileName, string destFileName) => File.Move(sourceFileName, destFileName);
        public void DeleteFile(string destFileName) => File.Delete(destFileName);
        public void WriteAllText(string path, string contents) => File.WriteAllText(path, contents);
        public void WriteAllBytes(string path, byte[] bytes) => File.WriteAllBytes(path, bytes);

        public bool CanReadFile(string path)
        {
            try
            {
                using (File.OpenRead(path))
                    return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        public bool CanAccessDirectory(string path)
        {
            try
            {
                Directory.GetFileSystemEntries(path);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        public bool DirectoryHasPermissionForRwd(string path)
        {
            try
            {
                AttemptToCreateFileAndCleanup(Path.Combine(path, Guid.NewGuid().ToString("N")));
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        public IFileStream GetFileStream(string path, FileMode mode, FileAccess access, FileShare share = FileShare.Read) => new FileStreamWrapper(new FileStream(path, mode, access, share));
        public IFileStream GetFileStream(SafeHandle fileHandle, FileAccess access) => new FileStreamWrapper(new FileStream(new SafeFileHandle(fileHandle.DangerousGetHandle(), false), access));
        public string GetTempFilename(string filename) => Path.Combine(Path.GetTempPath(), filename);
        public string GetTempPath() => Path.GetTempPath();
        public long GetFreeSpace(string drive) => new DriveInfo(drive).AvailableFreeSpace;
        public IEnumerable<string> DirectoryEnumerateFiles(string path, string pattern = "*", SearchOption option = SearchOption.TopDirectoryOnly) => Directory.EnumerateFiles(path, pattern, option);
        public DateTime GetLastWriteTimeUtc(string path) => File.GetLastWriteTimeUtc(path);

        public void AttemptToCreateFileAndCleanup(string testFileName)
        {
            File.WriteAllText(testFileName, string.Empty);
            File.Delete(testFileName);
        }

        public string GetParentDirectory(string path) => Directory.GetParent(path)?.FullName;
        public DateTime GetFileCreationTime(string path) => File.GetCreationTime(path);
        public DriveInfo[] GetDrives() => DriveInfo.GetDrives();
        public string GetFileVersionString(string path) => FileVersionInfo.GetVersionInfo(path).FileVersion;
        public bool IsPathRooted(string path) => Path.IsPathRooted(path);
        public ulong GetDriveFreeSpaceInBytes(string driveName) => (ulong)new DriveInfo(driveName).AvailableFreeSpace;
        public ulong GetDriveTotalSpaceInBytes(string driveName) => (ulong)new DriveInfo(driveName).TotalSize;
        public DirectoryInfo GetDirectory(string path) => new DirectoryInfo(path);
        public string PathGetPathRoot(string path) => Path.GetPathRoot(path);

        public IEnumerable<string> GetPathAncestry(string path)
        {
            for (var current = path; !string.IsNullOrEmpty(current); current = Path.GetDirectoryName(current))
                yield return current;
        }

        /// <summary>
        /// IFileStream over a FileStream.
        /// </summary>
        private class FileStreamWrapper : IFileStream
        {
            private readonly FileStream _stream;

            public FileStreamWrapper(FileStream stream)
            {
                _stream = stream;
            }

            public long Length => _stream.Length;
            public SafeFileHandle SafeFileHandle => _stream.SafeFileHandle;
            public long Seek(long offset, SeekOrigin origin) => _stream.Seek(offset, origin);
            public int Read(byte[] array, int offset, int count) => _stream.Read(array, offset, count);
            public void Write(byte[] array, int offset, int count) => _stream.Write(array, offset, count);
            public int ReadByte() => _stream.ReadByte();
            public TextReader CreateReader() => new StreamReader(_stream);
            public TextWriter CreateWriter() => new StreamWriter(_stream);
            public void SetLength(long value) => _stream.SetLength(value);
            public void Dispose() => _stream.Dispose();
        }
    }
}
