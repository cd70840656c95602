/*
 * A flag set of connector features; All (0x1 | 0x2 | 0x4 = 0x7) covers only Import, Create and
 * Publish, not the later flags.
 */
using System;

namespace LorviRix.Contract
{
    [Flags]
    public enum PlatformConnectorFeatures
    {
        None = 0x0,
        Import = 0x1,
        Create = 0x2,
        Publish = 0x4,
        All = 0x7,
        DiskCaching = 0x8,
        Offloading = 0x10,
        Deprecated = 0x20,
        AllowCreate = 0x40
    }
}
