/*
 * Lists operating system kinds by numeric value, and each one has a Description holding its
 * display name. SupportedUsage attributes pair an OS with a managed machine type, a hypervisor and
 * the Feature that pairing requires; an OS carries one attribute per pairing, or none at all.
 * Authoring with NoPlatformLayerForOsRevisions marks Windows10 and every later Windows member.
 */
namespace LorviRix.Contract
{
    using LorviRix.Base.Attributes;
    using LorviRix.Contract.FeatureSets;

    /// <summary>
    /// IMPORTANT: Any modifications here must be duplicated in src/infrastructure/Components/ConnectionBroker/Agent/Source/CBDTypes/Code/OSType.cs
    ///            since multiple agents share the type here, and this gets stored in the registry.  Please modify it there as well.
    /// </summary>
    /// 
    public enum OSType
    {
        /// <summary>
        /// InvalidOSType is pinned to 0 and each later value follows by position, so inserting or
        /// reordering members shifts every number after that point. For example, Linux is 14, so
        /// Windows201964 after it is 15 and Windows1164 is 17.
        /// </summary>
        [Description( Description = "Unknown" )]
        InvalidOSType = 0,

        /// <summary>
        /// WindowsXP through Windows8 carry only a Description, except the 64-bit Windows 7 and 8
        /// members, which each add one desktop pairing on HyperV.
        /// </summary>
        [Description( Description = "Windows XP, 32-bit" )]
        WindowsXP, // = 1

        [Description( Description = "Windows XP, 64-bit" )]
        WindowsXP64, // = 2

        [Description( Description = "Windows Vista, 32-bit" )]
        WindowsVista, // = 3

        [Description( Description = "Windows Vista, 64-bit" )]
        WindowsVista64, // = 4

        [Description( Description = "Windows 7, 32-bit" )]
        Windows7, // = 5

        [Description( Description = "Windows 7, 64-bit" )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.Desktop, Hypervisor = HypervisorTypes.HyperV, RequiredFeature = Feature.Start )]
        Windows764, // = 6

        [Description( Description = "Windows 8, 32-bit" )]
        Windows8, // = 7

        [Description( Description = "Windows 8, 64-bit" )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.Desktop, Hypervisor = HypervisorTypes.HyperV, RequiredFeature = Feature.Start )]
        Windows864, // = 8

        /// <summary>
        /// Windows200864 is paired only as a session host, on HyperV and Azure, and both pairings
        /// require Feature.Server2008SessionHost.
        /// </summary>
        [Description( Description = "Windows Server 2008 R2, 64-bit" )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.SessionHost, Hypervisor = HypervisorTypes.HyperV, RequiredFeature = Feature.Server2008SessionHost )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.SessionHost, Hypervisor = HypervisorTypes.Azure, RequiredFeature = Feature.Server2008SessionHost )]
        Windows200864, // = 9

        /// <summary>
        /// Windows201264 is the only member paired in both roles: as a desktop it requires
        /// Feature.Start, and as a session host it requires Feature.SingleVolumeUep on either
        /// hypervisor.
        /// </summary>
        [Description( Description = "Windows Server 2012 R2, 64-bit" )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.Desktop, Hypervisor = HypervisorTypes.HyperV, RequiredFeature = Feature.Start )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.SessionHost, Hypervisor = HypervisorTypes.HyperV, RequiredFeature = Feature.SingleVolumeUep )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.SessionHost, Hypervisor = HypervisorTypes.Azure, RequiredFeature = Feature.SingleVolumeUep )]
        Windows201264, // = 10

        /// <summary>
        /// Windows10 has Authoring but no SupportedUsage, so it has no pairing.
        /// </summary>
        [Description( Description = "Windows 10, 32-bit" )]
        [Authoring( NoPlatformLayerForOsRevisions = true )]
        Windows10, // = 11

        [Description( Description = "Windows 10, 64-bit" )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.Desktop, Hypervisor = HypervisorTypes.HyperV, RequiredFeature = Feature.Start )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.Desktop, Hypervisor = HypervisorTypes.VMware, RequiredFeature = Feature.Start )]
        [Authoring( NoPlatformLayerForOsRevisions = true )]
        Windows1064, // = 12

        /// <summary>
        /// Both session host pairings of Windows201664 require
        /// Feature.Server2016SessionHostPreview.
        /// </summary>
        [Description( Description = "Windows Server 2016, 64-bit" )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.SessionHost, Hypervisor = HypervisorTypes.HyperV, RequiredFeature = Feature.Server2016SessionHostPreview )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.SessionHost, Hypervisor = HypervisorTypes.Azure, RequiredFeature = Feature.Server2016SessionHostPreview )]
        [Authoring( NoPlatformLayerForOsRevisions = true )]
        Windows201664, // 13

        /// <summary>
        /// Linux carries only a Description.
        /// </summary>
        [Description( Description = "Linux" )]
        Linux, // 14

        /// <summary>
        /// Windows201964 and Windows202264 require only Feature.Start for their session host
        /// pairings, unlike the 2008 and 2016 members.
        /// </summary>
        [Description( Description = "Windows Server 2019, 64-bit" )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.SessionHost, Hypervisor = HypervisorTypes.HyperV, RequiredFeature = Feature.Start )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.SessionHost, Hypervisor = HypervisorTypes.Azure, RequiredFeature = Feature.Start )]
        [Authoring( NoPlatformLayerForOsRevisions = true )]
        Windows201964,

        [Description( Description = "Windows Server 2022, 64-bit" )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.SessionHost, Hypervisor = HypervisorTypes.HyperV, RequiredFeature = Feature.Start )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.SessionHost, Hypervisor = HypervisorTypes.Azure, RequiredFeature = Feature.Start )]
        [Authoring( NoPlatformLayerForOsRevisions = true )]
        Windows202264,

        /// <summary>
        /// Windows1164 has the same two desktop pairings as Windows1064.
        /// </summary>
        [Description( Description = "Windows 11, 64-bit" )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.Desktop, Hypervisor = HypervisorTypes.HyperV, RequiredFeature = Feature.Start )]
        [SupportedUsage( ManagedMachineType = ManagedMachineType.Desktop, Hypervisor = HypervisorTypes.VMware, RequiredFeature = Feature.Start )]
        [Authoring( NoPlatformLayerForOsRevisions = true )]
        Windows1164,
    }
}
