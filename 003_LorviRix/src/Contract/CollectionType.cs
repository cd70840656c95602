/*
 * Persistent is 0 and NonPersistent is 1, and each member carries a Description naming a resource
 * key.
 */
using LorviRix.Base.Attributes;

namespace LorviRix.Contract
{
    public enum CollectionType
    {
        [Description( ResourceKey = "CollectionTypePersistent" )]
        Persistent = 0,

        [Description( ResourceKey = "CollectionTypeNonPersistent" )]
        NonPersistent = 1
    }
}
