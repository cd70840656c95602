/*
 * Copies one group icon from an executable's native resources to a stream in icon-file layout. The
 * stream gets the group header, then one directory entry per image, then the image bytes in the
 * same order. Entries are read first so each image's size is known, which lets the directory
 * offsets be computed before any image data is copied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using LorviRix.Base.Extensions;
using LorviRix.ResourceManagement.Native.Structures;

namespace LorviRix.ResourceManagement.Native
{
    public class IconExtractor : IIconExtractor
    {
        public void Extract (string exePath, ResourceKey key, Stream outputStream)
        {
            using (var res = new ResourceReader (exePath))
                Extract (res, key, outputStream);
        }

        void Extract (ResourceReader reader, ResourceKey key, Stream outputStream)
        {
            // Language index 0 is used for the group and for every image.
            var lang = ResourceKey.FromIndex (0);
            GroupIconDirectoryHeader groupHeader = default(GroupIconDirectoryHeader);
            List<GroupIconDirectoryEntry> groupEntries = null;
            uint entrySize = (uint) Marshal.SizeOf (typeof (GroupIconDirectoryEntry));
            reader.AccessResource (NativeResourceType.GroupIcon, key, lang, a =>
            {
                a.Read (0, out groupHeader);
                groupEntries = new List<GroupIconDirectoryEntry> ((int) groupHeader.Count);
                uint offset = (uint) Marshal.SizeOf (groupHeader);
                // The list was created with the header's count as its capacity, so this reads
                // exactly that many entries, stepping by the entry struct size.
                while (groupEntries.Count < groupEntries.Capacity)
                {
                    GroupIconDirectoryEntry entry;
                    a.Read (offset, out entry);
                    // Each entry's size is replaced with the capacity of the matching Icon
                    // resource.
                    entry.BytesInRes = (uint) reader.AccessResource (NativeResourceType.Icon, (int) entry.Id, lang, i => i.Capacity);
                    groupEntries.Add (entry);
                    offset += entrySize;
                }
            });

            // Images start after the header and the directory, and each written entry is two bytes
            // longer than in the resource. With a 6-byte header, 14-byte entries and 3 images, the
            // first image would start at 6 + 16 × 3 = 54.
            uint bytesOffset = (uint) Marshal.SizeOf (typeof (GroupIconDirectoryHeader)) + (entrySize + 2) * groupHeader.Count;
            outputStream.WriteBinaryStruct (groupHeader);
            foreach (var entry in groupEntries)
            {
                outputStream.WriteBinaryStruct (entry);
                // Overwrites the entry's last two bytes with the 4-byte offset of its image,
                // extending the entry by two bytes, so outputStream must be seekable.
                outputStream.Seek (-2, SeekOrigin.Current);
                outputStream.Write (BitConverter.GetBytes (bytesOffset), 0, 4);
                bytesOffset += entry.BytesInRes;
            }

            // Images are copied in directory order, which matches the offsets accumulated above.
            foreach (var entry in groupEntries)
                reader.StreamResource (NativeResourceType.Icon, (int) entry.Id, lang, r => r.CopyTo (outputStream));
        }
    }
}
