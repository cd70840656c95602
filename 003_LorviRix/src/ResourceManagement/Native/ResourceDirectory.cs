/*
 * Reads one level of a PE resource directory tree through a memory-mapped view, and reaches deeper
 * levels by creating child instances for sub-table entries. Each instance reads its table header
 * and then finds its two entry arrays: the named entries come first, and the id entries follow
 * directly after. Lookups by name or id use a binary search, and a ResourceKey decides which
 * lookup to use at each level. The AccessResource and StreamResource overloads take one key per
 * level until they reach a data entry. They then check that the data lies inside the view and give
 * the caller a read-only accessor or stream over exactly those bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using log4net;

namespace LorviRix.ResourceManagement.Native
{
    using Structures;

    internal class ResourceDirectory
    {
        /// <summary>
        /// This is the size of one entry, two 32-bit fields, which matches the ResourceEntry
        /// layout.
        /// </summary>
        private const uint ResourceEntrySize = 8;
        private readonly MemoryMappedViewAccessor _accessor;
        /// <summary>
        /// This is the file offset where the resource section starts. Name, sub-table and
        /// data-entry offsets stored in entries are relative to it, and every child directory
        /// copies it unchanged.
        /// </summary>
        private readonly uint _sectionOffset;
        /// <summary>
        /// Added to an RVA to get a file offset; it equals PointerToRawData minus VirtualAddress.
        /// For example, raw 0x400 and virtual 0x2000 give -0x1C00, so RVA 0x2050 maps to file
        /// offset 0x450.
        /// </summary>
        private readonly int _virtualAddressAdjustment;
        private readonly ResourceTableHeader _header;
        private readonly uint _nameEntriesOffset;
        private readonly uint _idEntriesOffset;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceDirectory" /> class.
        /// </summary>
        /// <param name="accessor">The accessor for the resource file.</param>
        /// <param name="section">The section header.</param>
        public ResourceDirectory(MemoryMappedViewAccessor accessor, SectionHeader section)
            : this(accessor, section.PointerToRawData, section.PointerToRawData, (int)(section.PointerToRawData - section.VirtualAddress))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceDirectory" /> class.
        /// </summary>
        /// <param name="parent">The parent directory.</param>
        /// <param name="entry">The entry header.</param>
        private ResourceDirectory(ResourceDirectory parent, ResourceEntry entry)
            : this(parent._accessor, parent._sectionOffset, parent._sectionOffset + entry.SubTableOffset.Value, parent._virtualAddressAdjustment)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceDirectory" /> class.
        /// </summary>
        /// <param name="accessor">The accessor for the resource file.</param>
        /// <param name="sectionOffset">The file offset of the resource directory.</param>
        /// <param name="directoryOffset">The file offset of the resource directory.</param>
        /// <param name="virtualAddressAdjustment">The difference of RVA to file offset.</param>
        private ResourceDirectory(MemoryMappedViewAccessor accessor, uint sectionOffset, uint directoryOffset, int virtualAddressAdjustment)
        {
            _accessor = accessor;
            _sectionOffset = sectionOffset;
            _virtualAddressAdjustment = virtualAddressAdjustment;
            // The header is read first because its two entry counts determine where the entry
            // arrays lie.
            _accessor.Read(directoryOffset, out _header);
            _nameEntriesOffset = directoryOffset + (uint)Marshal.SizeOf(_header);
            // For example, if named entries start at 0x1010 and there are 3 of them, the id
            // entries start at 0x1010 + 3 * 8 = 0x1028.
            _idEntriesOffset = _nameEntriesOffset + _header.NumberOfNameEntries * ResourceEntrySize;
        }

        /// <summary>
        /// Hands the lookup to the key, which calls the by-name, by-id or by-index method on this
        /// directory.
        /// </summary>
        public ResourceEntry this[ResourceKey key]
        {
            get { return key.GetEntry(this); }
        }

        /// <summary>
        /// Runs a binary search over the id array only. The key is cast to uint before comparing,
        /// and a missing id throws KeyNotFoundException.
        /// </summary>
        public ResourceEntry GetEntryWithKey(int key)
        {
            var entry = Find(_idEntriesOffset, _header.NumberOfIdEntries, (uint)key, (x) => x.Id.Value);
            if (entry == null)
            {
                throw new KeyNotFoundException();
            }

            return entry.Value;
        }

        public ResourceEntry GetEntryWithKey(string key)
        {
            // Each probe reads a name string from the view. The comparison is ordinal, so a match
            // depends on the stored order agreeing with it.
            var entry = Find(_nameEntriesOffset, _header.NumberOfNameEntries, key, (x) => GetEntryName(x.NameOffset.Value));
            if (entry == null)
            {
                throw new KeyNotFoundException();
            }

            return entry.Value;
        }

        /// <summary>
        /// The index counts named entries first and then id entries. Because both arrays are
        /// contiguous, reading from the start of the name array covers both. For example, with 2
        /// named entries, index 2 is the first id entry.
        /// </summary>
        public ResourceEntry GetEntryAtIndex(int index)
        {
            if (index < 0 || index >= _header.NumberOfNameEntries + _header.NumberOfIdEntries)
            {
                throw new ArgumentOutOfRangeException("index", index, "Invalid entry index");
            }

            _accessor.Read(_nameEntriesOffset + index * ResourceEntrySize, out ResourceEntry entry);
            return entry;
        }

        /// <summary>
        /// The params and IEnumerable overloads all reduce to one enumerator, so that each
        /// directory level takes exactly one key from it.
        /// </summary>
        public void AccessResource(Action<UnmanagedMemoryAccessor> action, params ResourceKey[] keys)
        {
            AccessResource(action, (IEnumerable<ResourceKey>)keys);
        }

        public void AccessResource(Action<UnmanagedMemoryAccessor> action, IEnumerable<ResourceKey> keys)
        {
            // The same enumerator is passed down through every recursive level and is disposed
            // only after the whole walk finishes. The Action callback is adapted to the Func path
            // by returning a dummy 0.
            using (var enumerator = keys.GetEnumerator())
            {
                AccessResource((accessor) =>
                {
                    action.Invoke(accessor);
                    return 0;
                }, enumerator);
            }
        }

        public T AccessResource<T>(Func<UnmanagedMemoryAccessor, T> func, params ResourceKey[] keys)
        {
            return AccessResource<T>(func, (IEnumerable<ResourceKey>)keys);
        }

        public T AccessResource<T>(Func<UnmanagedMemoryAccessor, T> func, IEnumerable<ResourceKey> keys)
        {
            using (var enumerator = keys.GetEnumerator())
            {
                return AccessResource(func, enumerator);
            }
        }

        /// <summary>
        /// Works like AccessResource, except the callback receives a stream over the resource bytes
        /// instead of an accessor.
        /// </summary>
        public void StreamResource(Action<UnmanagedMemoryStream> action, params ResourceKey[] keys)
        {
            StreamResource(action, (IEnumerable<ResourceKey>)keys);
        }

        public void StreamResource(Action<UnmanagedMemoryStream> action, IEnumerable<ResourceKey> keys)
        {
            using (var enumerator = keys.GetEnumerator())
            {
                StreamResource((stream) =>
                {
                    action.Invoke(stream);
                    return 0;
                }, enumerator);
            }
        }

        public T StreamResource<T>(Func<UnmanagedMemoryStream, T> func, params ResourceKey[] keys)
        {
            return StreamResource(func, (IEnumerable<ResourceKey>)keys);
        }

        public T StreamResource<T>(Func<UnmanagedMemoryStream, T> func, IEnumerable<ResourceKey> keys)
        {
            using (var enumerator = keys.GetEnumerator())
            {
                return StreamResource(func, enumerator);
            }
        }

        /// <summary>
        /// Takes the next key and looks it up in this directory. A sub-table entry leads to a child
        /// directory that continues with the remaining keys. A data entry ends the walk, and no
        /// keys may remain at that point. For example, type, name and language keys walk three
        /// levels.
        /// </summary>
        private T FindAndActOnResource<T>(IEnumerator<ResourceKey> keys, Func<SafeBufferWindow, T> func)
        {
            // Running out of keys before reaching a data entry is an error.
            if (!keys.MoveNext())
            {
                throw new ArgumentException("Not enough keys given");
            }

            var entry = this[keys.Current];
            if (entry.DataEntryOffset != null)
            {
                if (keys.MoveNext())
                {
                    throw new ArgumentException("Too many keys given");
                }

                //found what we want
                _accessor.Read(_sectionOffset + entry.DataEntryOffset.Value, out ResourceDataEntry dataEntry);
                // The data entry is found through a section-relative offset, but its DataRva is an
                // RVA, so the adjustment converts it to a file offset. Because uint plus int gives
                // a long here, the sum can be negative.
                var fixedOffset = dataEntry.DataRva + _virtualAddressAdjustment;
                Log.DebugFormat("Found resource at offset 0x{0:X}", fixedOffset);

                // Rejects a start before the view or past its end, and a size that would run past
                // the end. Subtracting from Capacity, instead of adding to the offset, avoids
                // overflow. For example, capacity 0x1000, offset 0xF00 and size 0x200 fail because
                // 0x200 is greater than 0x100.
                if (fixedOffset < 0 || fixedOffset > _accessor.Capacity || dataEntry.Size > (ulong)(_accessor.Capacity - fixedOffset))
                {
                    throw new BadImageFormatException("Resource data lies outside the file");
                }

                // The window covers only this resource's bytes in the mapped memory, so its offset
                // 0 is the resource's first byte.
                return func.Invoke(new SafeBufferWindow(_accessor.SafeMemoryMappedViewHandle, fixedOffset, dataEntry.Size));
            }
            else
            {
                // The child is placed at the section start plus SubTableOffset, and it shares this
                // directory's accessor and RVA adjustment.
                return new ResourceDirectory(this, entry).FindAndActOnResource(keys, func);
            }
        }

        private T AccessResource<T>(Func<UnmanagedMemoryAccessor, T> func, IEnumerator<ResourceKey> keys)
        {
            // The accessor is read-only and spans the whole window.
            return FindAndActOnResource(keys, (window) => func.Invoke(new UnmanagedMemoryAccessor(window, 0, (long)window.ByteLength, FileAccess.Read)));
        }

        private T StreamResource<T>(Func<UnmanagedMemoryStream, T> func, IEnumerator<ResourceKey> keys)
        {
            return FindAndActOnResource(keys, (window) => func.Invoke(new UnmanagedMemoryStream(window, 0, (long)window.ByteLength, FileAccess.Read)));
        }

        /// <summary>
        /// Yields each named entry lazily, together with the name read from the section. Nothing is
        /// read until the sequence is enumerated.
        /// </summary>
        public IEnumerable<KeyValuePair<string, ResourceEntry>> EnumerateNamedEntries()
        {
            for (var i = 0; i < _header.NumberOfNameEntries; i++)
            {
                _accessor.Read(_nameEntriesOffset + ResourceEntrySize * i, out ResourceEntry entry);
                var name = GetEntryName(entry.NameOffset.Value);
                yield return new KeyValuePair<string, ResourceEntry>(name, entry);
            }
        }

        /// <summary>
        /// Yields id entries lazily, in their stored order.
        /// </summary>
        public IEnumerable<ResourceEntry> EnumerateIdEntries()
        {
            for (var i = 0; i < _header.NumberOfIdEntries; i++)
            {
                _accessor.Read(_idEntriesOffset + ResourceEntrySize * i, out ResourceEntry entry);
                yield return entry;
            }
        }


        /// <summary>
        /// Yields every data entry below this directory depth-first, with named entries before id
        /// entries at each level. Each entry is keyed by its path of names or decimal ids joined
        /// with "-&gt;", such as "3-&gt;1-&gt;1033".
        /// </summary>
        public IEnumerable<KeyValuePair<string, ResourceDataEntry>> EnumerateDataEntries()
        {
            foreach (var entry in EnumerateNamedEntries().Concat(EnumerateIdEntries().Select((x) => new KeyValuePair<string, ResourceEntry>(x.Id.ToString(), x))))
            {
                // A set high bit in the second field marks a sub-table. Otherwise the field points
                // to a data entry.
                if (entry.Value.SubTableOffset != null)
                {
                    foreach (var sub in new ResourceDirectory(this, entry.Value).EnumerateDataEntries())
                    {
                        yield return PrependPath(entry.Key, sub);
                    }
                }
                else
                {
                    _accessor.Read(_sectionOffset + entry.Value.DataEntryOffset.Value, out ResourceDataEntry data);
                    yield return new KeyValuePair<string, ResourceDataEntry>(entry.Key, data);
                }
            }
        }

        private ResourceEntry? Find<T>(uint offset, int count, T key, Func<ResourceEntry, T> keyExtractor)
        {
            // Strings are compared ordinally and other types by the default comparer. The search
            // can only find an entry if the stored entries are sorted in this same order.
            var comparer = typeof(T) == typeof(string) ? (IComparer<T>)(object)StringComparer.Ordinal : Comparer<T>.Default;

            var low = 0;
            var high = count - 1;

            while (low <= high)
            {
                // When count is 0, high starts at -1, so the loop never runs and the method
                // returns null. For a count of 5, the first probe is index 2, and the search then
                // narrows to 0..1 or 3..4.
                var mid = (low + high) / 2;
                _accessor.Read(offset + mid * ResourceEntrySize, out ResourceEntry entry);

                var compare = comparer.Compare(keyExtractor.Invoke(entry), key);

                if (compare == 0)
                {
                    return entry;
                }

                if (compare > 0)
                {
                    high = mid - 1;
                }
                else
                {
                    low = mid + 1;
                }
            }

            return null;
        }

        private string GetEntryName(uint nameOffset)
        {
            // name is a resource data string
            // first a ushort with length then a string

            var length = _accessor.ReadUInt16(_sectionOffset + nameOffset);
            // The character array reads two bytes per char. For example, a length of 4 reads 8
            // bytes, starting 2 bytes after the length field.
            var bytes = new char[length];
            _accessor.ReadArray(_sectionOffset + nameOffset + 2, bytes, 0, bytes.Length);

            var result = new string(bytes);
            return result;
        }

        private static KeyValuePair<string, ResourceDataEntry> PrependPath(string path, KeyValuePair<string, ResourceDataEntry> sub)
        {
            // When the sub key is empty, only the parent path is kept, so no trailing "->"
            // appears.
            return new KeyValuePair<string, ResourceDataEntry>(string.Format(string.IsNullOrEmpty(sub.Key) ? "{0}" : "{0}->{1}", path, sub.Key), sub.Value);
        }

        /// <summary>
        /// One logger shared by all instances, used to report where found resources lie.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
