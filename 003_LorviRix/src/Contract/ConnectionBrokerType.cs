/*
 * Lists connection broker kinds, numbered 0 to 4, and each one carries a Description resource key.
 */
using LorviRix.Base.Attributes;

namespace LorviRix.Contract
{
    public enum ConnectionBrokerType
    {
        [Description( ResourceKey = "NoBroker" )]
        NoBroker = 0,
        [Description( ResourceKey = "RdsBroker" )]
        Rds = 1,
        [Description( ResourceKey = "XenBroker" )]
        Xen = 2,
        /// <summary>
        /// VmwareView and PanoLogic use label-style resource keys, not keys that follow the member
        /// name.
        /// </summary>
        [Description( ResourceKey = "ConnectionBrokerLabelView" )]
        VmwareView = 3,
        [Description(ResourceKey = "ConnectionBrokerLabelPano")]
        PanoLogic = 4
    }
}
