/*
 * Lists disk image formats, each tagged through attributes with a resource key for its
 * description, a file extension and a maximum size in gigabytes, and in some cases marked
 * NotSupported.
 */
using LorviRix.Base.Attributes;

namespace LorviRix.Contract
{
    public enum DiskFormat
    {
        /// <summary>
        /// The first member has value zero and no attributes, so a default DiskFormat has no
        /// extension or size limit attached.
        /// </summary>
        UnknownDiskFormat,
        [Description(ResourceKey = "VhdDiskFormat")]
        [FileExtension("vhd")]
        [MaxSizeInGb(2040)]
        VhdDiskFormat,

        [NotSupported]
        [Description(ResourceKey = "VhdxDiskFormat")]
        [FileExtension("vhdx")]
        [MaxSizeInGb(65536)]
        VhdxDiskFormat,

        [Description(ResourceKey = "VmdkDiskFormat")]
        [FileExtension("vmdk")]
        [MaxSizeInGb(65536)]
        VmdkDiskFormat,

        /// <summary>
        /// Shares the vmdk extension with VmdkDiskFormat, so the extension alone does not tell the
        /// two apart.
        /// </summary>
        [Description(ResourceKey = "VmdkSparseDiskFormat")]
        [FileExtension("vmdk")]
        [MaxSizeInGb(65536)]
        VmdkSparseDiskFormat,

        [Description(ResourceKey = "QCow2DiskFormat")]
        [FileExtension("qcow2")]
        [MaxSizeInGb(65536)]
        QCow2DiskFormat,

        /// <summary>
        /// PhysicalBoot and Physical carry an empty extension rather than none.
        /// </summary>
        [NotSupported]
        [Description(ResourceKey = "PhysicalBoot")]
        [FileExtension("")]
        [MaxSizeInGb(65536)]
        PhysicalBoot,

        [NotSupported]
        [Description(ResourceKey = "Physical")]
        [FileExtension("")]
        [MaxSizeInGb(65536)]
        Physical,

        [NotSupported]
        [Description(ResourceKey = "RawDiskFormat")]
        [FileExtension("raw")]
        [MaxSizeInGb(65536)]
        RawDiskFormat,
    }
}
