/*
 * Opens a native PE file as a read-only memory map, checks its headers, finds the .rsrc section
 * and builds the root resource directory from it. The constructor reads the PE header pointer, the
 * signature, the COFF header, the optional header and then the section table. This order is
 * required because each structure's start is computed from the one before it. The public methods
 * look up a resource by type, name and language keys and pass a read-only accessor or stream over
 * its bytes to a callback. The map object is disposed when the constructor finishes, while the
 * view is kept until Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Runtime.InteropServices;

namespace LorviRix.ResourceManagement.Native
{
    using Base;
    using Structures;

    /// <summary>
    /// Provides access to native DLL resources.
    /// </summary>
    public sealed class ResourceReader : IDisposable
    {
        /// <summary>
        /// The view is shared with the whole directory tree and is set to null by Dispose.
        /// </summary>
        private MemoryMappedViewAccessor _view;
        /// <summary>
        /// Maps the optional header magic to a reader: 0x10B selects the 32-bit layout and 0x20B
        /// the 64-bit layout. Any other value goes to ReadOptionalHeaderUnknown, which throws.
        /// </summary>
        private readonly IDictionary<ushort, Func<uint, IOptionalHeader>> _optionalHeaderReaders;
        private readonly ResourceDirectory _directory;

        private ResourceReader()
        {
            _optionalHeaderReaders = new Dictionary<ushort, Func<uint, IOptionalHeader>>
                                     {
                                         { 0x10B, ReadOptionalHeader<CoffOptionalHeader32> },
                                         { 0x20B, ReadOptionalHeader<CoffOptionalHeader64> }
                                     }.WithDefaultValue(ReadOptionalHeaderUnknown);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceReader"/> class.
        /// </summary>
        /// <param name="path">The path to a native DLL.</param>
        public ResourceReader(string path) : this()
        {
            using (var file = OpenFile(path))
            {
                _view = file.CreateViewAccessor(0, 0, MemoryMappedFileAccess.Read);

                // Offset 60 of the DOS header holds the file offset of the PE header.
                var peHeaderOffset = _view.ReadUInt32(60);
                var signature = _view.ReadUInt32(peHeaderOffset);
                // The value is checked against the PE signature, and any other value rejects the
                // file.
                if (signature != 0x4550)
                {
                    throw new BadImageFormatException("Invalid PE signature");
                }

                // The COFF header starts right after the 4-byte signature.
                var headerStart = peHeaderOffset + sizeof(uint);
                _view.Read(headerStart, out CoffHeader header);
                var optionalHeaderStart = headerStart + (uint)Marshal.SizeOf(header);
                ReadOptionalHeader(optionalHeaderStart);

                // The section table follows the optional header, whose size is taken from the COFF
                // header field rather than from a struct size.
                var sectionsStart = optionalHeaderStart + header.SizeOfOptionalHeader;

                var sections = new SectionHeader[header.NumberOfSections];
                _view.ReadArray(sectionsStart, sections, 0, sections.Length);

                // First throws InvalidOperationException when no section is named ".rsrc".
                var resourceSection = sections.First((x) => x.Name == ".rsrc");

                _directory = new ResourceDirectory(_view, resourceSection);
            }
        }

        /// <summary>
        /// The keys are applied in order: type at the root, then name, then language. The callback
        /// runs only when the language level reaches a data entry.
        /// </summary>
        public void AccessResource(ResourceKey type, ResourceKey name, ResourceKey lang, Action<UnmanagedMemoryAccessor> action)
        {
            _directory.AccessResource(action, type, name, lang);
        }

        public T AccessResource<T>(ResourceKey type, ResourceKey name, ResourceKey lang, Func<UnmanagedMemoryAccessor, T> func)
        {
            return _directory.AccessResource(func, type, name, lang);
        }

        public void StreamResource(ResourceKey type, ResourceKey name, ResourceKey lang, Action<UnmanagedMemoryStream> action)
        {
            _directory.StreamResource(action, type, name, lang);
        }

        public T StreamResource<T>(ResourceKey type, ResourceKey name, ResourceKey lang, Func<UnmanagedMemoryStream, T> func)
        {
            return _directory.StreamResource(func, type, name, lang);
        }

        /// <summary>
        /// A second call does nothing because the view is set to null after being disposed.
        /// </summary>
        public void Dispose()
        {
            if (_view != null)
            {
                _view.Dispose();
                _view = null;
            }
        }

        private IOptionalHeader ReadOptionalHeader(uint offset)
        {
            var magic = _view.ReadUInt16(offset);
            return _optionalHeaderReaders[magic](offset);
        }

        private IOptionalHeader ReadOptionalHeader<T>(uint offset) where T : struct, IOptionalHeader
        {
            _view.Read(offset, out T header);
            return header;
        }

        private IOptionalHeader ReadOptionalHeaderUnknown(uint offset)
        {
            throw new BadImageFormatException("Unknown optional header magic number");
        }

        /// <summary>
        /// Opens the file read-only with FileShare.Read and gives the map a fresh unique name.
        /// Capacity 0 means the file's own size, and leaveOpen false makes disposing the map close
        /// the stream as well.
        /// </summary>
        private MemoryMappedFile OpenFile(string path)
        {
            return MemoryMappedFile.CreateFromFile(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read),
                                                   Guid.NewGuid().ToString(),
                                                   0,
                                                   MemoryMappedFileAccess.Read,
                                                   null,
                                                   HandleInheritability.None,
                                                   false);

        }

    }
}
