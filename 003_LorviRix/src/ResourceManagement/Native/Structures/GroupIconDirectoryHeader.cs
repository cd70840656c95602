using System.Runtime.InteropServices;


namespace LorviRix.ResourceManagement.Native.Structures
{
    /// <summary>
    /// The header of a group icon resource; Count directory entries follow it directly in the
    /// resource data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct GroupIconDirectoryHeader
    {
        /// <summary>
        /// Reserved.
        /// </summary>
        public ushort Reserved;
        /// <summary>
        /// One for icons (resource type RT_ICON), or two for cursors (resource type RT_CURSOR).
        /// </summary>
        public ushort Type;
        /// <summary>
        /// Specifies number of icons in this directory.
        /// </summary>
        public ushort Count;
    }
}
