/*
 * Flags for what a platform connector caches; MiniBootDisks is the only flag.
 */
using System;

namespace LorviRix.Contract
{
    [Flags]
    public enum PlatformConnectorCacheOptions
    {
        None = 0,
        MiniBootDisks = 0x1,
    }
}
