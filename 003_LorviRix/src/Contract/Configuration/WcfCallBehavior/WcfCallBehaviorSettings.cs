/*
 * Configuration section holding two global timeout adjustments with defaults 0 and 1, an optional
 * default behavior, and a collection of per-method behaviors.
 */
using System.Configuration;

namespace LorviRix.Contract.Configuration.WcfCallBehavior
{
    using LorviRix.Base;

    /// <summary>
    /// Defines the settings format
    /// </summary>
    public class WcfCallBehaviorSettings : System.Configuration.ConfigurationSection
    {
        [ConfigurationProperty("timeout-add-seconds", IsRequired = false, DefaultValue = 0D)]
        public double TimeoutAddSeconds => (double)this["timeout-add-seconds"];

        [ConfigurationProperty("timeout-multiply-seconds", IsRequired = false, DefaultValue = 1D)]
        public double TimeoutMultiplySeconds => (double)this["timeout-multiply-seconds"];

        [ConfigurationProperty("default-behavior", IsRequired = false, DefaultValue = null)]
        public BehaviorElement DefaultBehavior => (BehaviorElement)this["default-behavior"];

        /// <summary>
        /// IsDefaultCollection lets the method elements sit directly inside the section without a
        /// wrapping methods element; each entry is written with a method tag.
        /// </summary>
        [ConfigurationProperty("methods", IsRequired = false, IsDefaultCollection = true)]
        [ConfigurationCollection(typeof(MethodElement), AddItemName = "method")]
        public ConfigurationElementCollection<MethodElement> Methods => (ConfigurationElementCollection<MethodElement>)this["methods"];

    }
}
