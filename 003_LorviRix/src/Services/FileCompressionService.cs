using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using LorviRix.Interfaces;

namespace LorviRix.Services
{
    /// <summary>
    /// Zip archives with System.IO.Compression. Entry names are the paths relative to the working
    /// directory; a folder adds every file under it.
    /// </summary>
    public class FileCompressionService : IFileCompressionService
    {
        public string ZipFileExt => ".zip";

        public void Compress(string compressedPath, IEnumerable<string> uncompressedPaths, string workingDirectory)
        {
            using (var archive = ZipFile.Open(compressedPath, ZipArchiveMode.Create))
            {
                foreach (var path in uncompressedPaths.Select(p => Path.Combine(workingDirectory, p)))
                {
                    var files = Directory.Exists(path) ? Directory.GetFiles(path, "*", SearchOption.AllDirectories) : new[] { path };
                    foreach (var file in files)
                        archive.CreateEntryFromFile(file, RelativePath(workingDirectory, file));
                }
            }
        }

        public IEnumerable<string> Decompress(string compressedPath, string workingDirectory)
        {
            ZipFile.ExtractToDirectory(compressedPath, workingDirectory);
            return ListContents(compressedPath).Select(e => Path.Combine(workingDirectory, e)).ToList();
        }

        public IEnumerable<string> ListContents(string compressedPath)
        {
            using (var archive = ZipFile.OpenRead(compressedPath))
                return archive.Entries.Select(e => e.FullName).ToList();
        }

        private static string RelativePath(string workingDirectory, string file)
        {
            var root = Path.GetFullPath(workingDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var full = Path.GetFullPath(file);
            return full.StartsWith(root) ? full.Substring(root.Length) : Path.GetFileName(full);
        }
    }
}
