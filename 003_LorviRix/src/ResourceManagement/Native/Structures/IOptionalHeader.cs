/*
 * Common view of an optional header that exposes how many data directory entries it declares.
 */
namespace LorviRix.ResourceManagement.Native.Structures
{
    internal interface IOptionalHeader
    {
        uint NumberOfRvaAndSize { get; }
    }
}
