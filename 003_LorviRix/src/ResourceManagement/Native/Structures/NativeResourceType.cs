namespace LorviRix.ResourceManagement.Native.Structures
{
    /// <summary>
    /// The ids of the predefined resource types, the first level of a PE resource tree.
    /// </summary>
    public enum NativeResourceType
    {
        /// <summary>
        /// One image of an icon (RT_ICON).
        /// </summary>
        Icon = 3,

        /// <summary>
        /// The directory of an icon's images (RT_GROUP_ICON).
        /// </summary>
        GroupIcon = 14
    }
}
