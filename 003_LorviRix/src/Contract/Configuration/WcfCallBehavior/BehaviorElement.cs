/*
 * Configuration element with a per-call retry count (default 0) and a timeout in seconds (default
 * 30), read from XML attributes.
 */
using System.Configuration;

namespace LorviRix.Contract.Configuration.WcfCallBehavior
{
    public class BehaviorElement : ConfigurationElement
    {
        [ConfigurationProperty("retries", IsRequired = false, DefaultValue = 0)]
        public int Retries => (int) this["retries"];

        [ConfigurationProperty("timeout-seconds", IsRequired = false, DefaultValue = 30D)]
        public double TimeoutSeconds => (double) this["timeout-seconds"];
    }
}
