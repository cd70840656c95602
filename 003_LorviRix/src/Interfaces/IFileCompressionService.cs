using System.Collections.Generic;

namespace LorviRix.Interfaces
{
    /// <summary>
    /// This services provide abstraction to compression service.
    /// </summary>
    public interface IFileCompressionService
    {
        /// <summary>
        /// Gets the zip file extension this implementation provides.
        /// </summary>
        string ZipFileExt { get; }

        /// <summary>
        /// Compresses the specified uncompressed files into the specified compressed file.
        /// </summary>
        /// <param name="compressedPath">The compressed path.</param>
        /// <param name="uncompressedPaths">The uncompressed paths.</param>
        /// <param name="workingDirectory">The working directory.</param>
        void Compress(string compressedPath, IEnumerable<string> uncompressedPaths, string workingDirectory);
        /// <summary>
        /// Decompresses the specified compressed file to the working folder.
        /// </summary>
        /// <param name="compressedPath">The compressed path.</param>
        /// <param name="workingDirectory">The working directory.</param>
        IEnumerable<string> Decompress(string compressedPath, string workingDirectory);

        /// <summary>
        /// Lists the contents of the zip archive.
        /// </summary>
        /// <param name="compressedPath">The compressed path.</param>
        IEnumerable<string> ListContents(string compressedPath);
    }
}
