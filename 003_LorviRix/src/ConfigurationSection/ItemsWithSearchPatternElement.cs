using System.Configuration;

namespace LorviRix.ConfigurationSection
{
    /// <summary>
    /// for Folder To Gather Element
    /// </summary>
    public class ItemsWithSearchPatternElement : ItemsToGatherElement, IItemsWithSearchPattern
    {
        /// <summary>
        /// Gets the search pattern to use when looking for items to colelct
        /// </summary>
        [ConfigurationProperty("searchPatterns", IsRequired = true)]
        public string SearchPatterns
        {
            get { return (string)this["searchPatterns"]; }
        }

        /// <summary>
        /// Gets the prefix, if any, to attach to items went putting them into a hierarchy
        /// </summary>
        [ConfigurationProperty("prefix", IsRequired = false, DefaultValue = "")]
        public string Prefix
        {
            // The empty-string default means an unset prefix reads as "" and never null.
            get { return (string)this["prefix"]; }
        }

        /// <summary>
        /// Gets whether or not to recurse for sub-folders of teh specified path
        /// </summary>
        [ConfigurationProperty("recursive", IsRequired = false, DefaultValue = true)]
        public bool Recursive
        {
            // Folders are searched recursively unless "recursive" is set to false.
            get { return (bool)this["recursive"]; }
        }

        /// <summary>
        /// Gets whether or not to preserve hierarchies within the collected
        /// items in the destination folder, relative to either the base during recursion or the
        /// original collection item
        /// </summary>
        [ConfigurationProperty("preserveHierarchy", IsRequired = false, DefaultValue = HierarchyPreservation.None)]
        public HierarchyPreservation HierarchyPreservation
        {
            get { return (HierarchyPreservation) this["preserveHierarchy"]; }
        }
    }
}
