/*
 * Extension methods that answer questions about an OSType value by reading, through reflection,
 * attributes placed on the matching enum field. The three IsSupported overloads look for a
 * SupportedUsageAttribute that matches the managed machine type. They can also require a matching
 * hypervisor and a feature that the given FeatureSet supports. NoPlatformLayerForOsRevisions does
 * the same lookup for AuthoringAttribute flags. IsWindows10Family does not use attributes; it is a
 * fixed switch over six enum members.
 */
using System.Linq;
using LorviRix.Base.Attributes;
using LorviRix.Contract.FeatureSets;

namespace LorviRix.Contract
{
    public static class OsTypeExtensions
    {
        public static bool IsSupported(this OSType osType, HypervisorTypes hvType, ManagedMachineType mmType, FeatureSet featureSet)
        {
            // osType must be a defined, named enum member, because its ToString name is what
            // locates the declared field.
            var fieldInfo = osType.GetType().GetField(osType.ToString());
            var attributes = fieldInfo.GetCustomAttributes(typeof(SupportedUsageAttribute), false) as SupportedUsageAttribute[];
            // One match is enough: a field with several SupportedUsage attributes is supported if
            // any one of them names this hypervisor and machine type and requires a feature that
            // featureSet supports.
            return attributes == null ? false : attributes.Where(a => a.Hypervisor == hvType && a.ManagedMachineType == mmType && featureSet.SupportsFeature(a.RequiredFeature)).Any();
        }

        public static bool IsSupported(this OSType osType, HypervisorTypes hvType, ManagedMachineType mmType)
        {
            var fieldInfo = osType.GetType().GetField(osType.ToString());
            var attributes = fieldInfo.GetCustomAttributes(typeof(SupportedUsageAttribute), false) as SupportedUsageAttribute[];
            // Same lookup as the first overload without the feature check, so an OS whose
            // attributes require a feature the caller lacks still counts as supported here.
            return attributes == null ? false : attributes.Where(a => a.Hypervisor == hvType && a.ManagedMachineType == mmType).Any();
        }

        public static bool IsSupported(this OSType osType, ManagedMachineType mmType)
        {
            var fieldInfo = osType.GetType().GetField(osType.ToString());
            var attributes = fieldInfo.GetCustomAttributes(typeof(SupportedUsageAttribute), false) as SupportedUsageAttribute[];
            // Ignores hypervisor and feature; returns true if any attribute on the field names
            // this machine type.
            return attributes == null ? false : attributes.Where(a => a.ManagedMachineType == mmType).Any();
        }

        public static bool NoPlatformLayerForOsRevisions(this OSType osType)
        {
            var fieldInfo = osType.GetType().GetField(osType.ToString());
            var attributes = fieldInfo.GetCustomAttributes(typeof(AuthoringAttribute), false) as AuthoringAttribute[];
            // True when at least one AuthoringAttribute on the field has the flag set; a field
            // with no such attribute gives false.
            return attributes == null ? false : attributes.Where(a => a.NoPlatformLayerForOsRevisions).Any();
        }

        /// <summary>
        /// Decided by the listed cases only, not by attribute data, so a new OSType member is
        /// excluded until a case is added here.
        /// </summary>
        public static bool IsWindows10Family(this OSType osType)
        {
            switch (osType)
            {
                case OSType.Windows1064:
                case OSType.Windows10:
                case OSType.Windows201664:
                case OSType.Windows201964:
                case OSType.Windows202264:
                case OSType.Windows1164:
                    return true;
                default:
                    return false;
            }
        }
    }
}
