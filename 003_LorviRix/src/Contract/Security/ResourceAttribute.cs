using LorviRix.Resources;
using System;

namespace LorviRix.Contract.Security
{
    /// <summary>
    /// Applied to an enum field to indicate the ResourceManager resource name for a security resource name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class ResourceAttribute : Attribute
    {
        /// <summary>
        /// Name looked up in the ResourceManager for the marked enum field; one per field, and it
        /// is not inherited.
        /// </summary>
        public string ResourceName { get; set; }
        public ResourceAttribute(string resourceName)
        {
            ResourceName = resourceName;
        }
    }
}
