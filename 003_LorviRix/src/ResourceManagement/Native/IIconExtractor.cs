/*
 * Extracts an icon identified by a resource key from an executable into an output stream.
 */
using System.IO;


namespace LorviRix.ResourceManagement.Native
{
    public interface IIconExtractor
    {
        void Extract(string exePath, ResourceKey key, Stream outputStream);
    }
}
