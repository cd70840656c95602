/*
 * BoundToOsLayer (0) maps to the Disabled resource key and NotBoundToOsLayer (1) maps to Enabled.
 */
using LorviRix.Base.Attributes;

namespace LorviRix.Contract
{
    public enum OsLayerSwitching
    {
        [Description(ResourceKey = "Disabled")]
        BoundToOsLayer = 0,
        [Description( ResourceKey = "Enabled")]
        NotBoundToOsLayer = 1
    }
}
