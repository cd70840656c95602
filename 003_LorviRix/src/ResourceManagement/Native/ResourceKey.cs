/*
 * Represents a lookup key for one resource directory level as a stored delegate that runs a
 * by-name, by-id or by-index lookup. Strings, ints and NativeResourceType values convert
 * implicitly, so callers can pass them straight to the reader. A default-constructed key has no
 * delegate and selects the directory's first entry.
 */
using System;

namespace LorviRix.ResourceManagement.Native
{
    using ResourceManagement.Native.Structures;

    public struct ResourceKey
    {
        private readonly Func<ResourceDirectory, ResourceEntry> _extractor;

        private ResourceKey(Func<ResourceDirectory, ResourceEntry> extractor)
        {
            _extractor = extractor;
        }

        public ResourceKey(string key)
            : this((ResourceDirectory r) => r.GetEntryWithKey(key))
        {
        }

        public ResourceKey(int key)
            : this((ResourceDirectory r) => r.GetEntryWithKey(key))
        {
        }

        public static ResourceKey FromIndex(int index)
        {
            return new ResourceKey((ResourceDirectory r) => r.GetEntryAtIndex(index));
        }

        public static implicit operator ResourceKey(string key)
        {
            return new ResourceKey(key);
        }

        public static implicit operator ResourceKey(int key)
        {
            return new ResourceKey(key);
        }

        public static implicit operator ResourceKey(NativeResourceType type)
        {
            return new ResourceKey((int)type);
        }

        internal ResourceEntry GetEntry(ResourceDirectory directory)
        {
            return _extractor?.Invoke(directory) ?? directory.GetEntryAtIndex(0);
        }

    }
}
