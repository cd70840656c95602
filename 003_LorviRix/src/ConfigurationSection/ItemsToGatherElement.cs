using System.Configuration;

namespace LorviRix.ConfigurationSection
{
    /// <summary>
    /// for Items To Gather Element
    /// </summary>
    public class ItemsToGatherElement : ConfigurationElement, IItemsToGather
    {
        /// <summary>
        /// Gets the items
        /// </summary>
        [ConfigurationProperty("value", IsRequired = true)]
        public string Value
        {
            // Value is required, and it is also the key within its collection.
            get { return (string)this["value"]; }
        }
    }
}
