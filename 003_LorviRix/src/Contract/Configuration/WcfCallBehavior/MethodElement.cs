/*
 * Adds a required name attribute, used as the element's key, to the retry and timeout settings.
 */
using System.Configuration;

namespace LorviRix.Contract.Configuration.WcfCallBehavior
{
    public class MethodElement : BehaviorElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name => (string) this["name"];
    }
}
