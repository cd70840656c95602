using System;
using LorviRix.Contract;
using LorviRix.Contract.FeatureSets;

namespace LorviRix.Base.Attributes
{
    /// <summary>
    /// One machine type and hypervisor that an OS value supports, and the feature it needs there.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SupportedUsageAttribute : Attribute
    {
        public ManagedMachineType ManagedMachineType { get; set; }

        public HypervisorTypes Hypervisor { get; set; }

        public Feature RequiredFeature { get; set; }
    }

    /// <summary>
    /// Authoring rules of an OS value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AuthoringAttribute : Attribute
    {
        public bool NoPlatformLayerForOsRevisions { get; set; }
    }

    /// <summary>
    /// Marks a value that is defined but not offered.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class NotSupportedAttribute : Attribute
    {
    }
}
