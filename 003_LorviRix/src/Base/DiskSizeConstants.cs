/*
 * Fixed disk geometry and partition sizes, used to compute the extra space a GPT disk needs beyond
 * its data partitions.
 */
using System;

namespace LorviRix.Base
{
    /// <summary>
    /// Defines Constants for Disk Sizes and Partition Sizes
    /// </summary>
    public static class DiskSizeConstants
    {
        public const int MaxSectorsPerTrack = 63;
        public const int MaxReadHeads = 255;
        public const int BytesPerSector = 512;

        public const uint EfiSystemPartitionSizeMb = 300;
        public const uint MsReservedPartitionSizeMb = 128;
        public const uint MsRecoveryPartitionSizeMb = 1024;

        // For conservative cylinder alignment
        public static readonly UInt64 CylinderBufferSize = (ulong)Math.Ceiling((double)MaxSectorsPerTrack * MaxReadHeads * BytesPerSector / (1024 * 1024));

        /// <summary>
        /// CylinderBufferSize works out to 8, since 63 * 255 * 512 = 8,225,280 bytes is about 7.84
        /// MB and is rounded up. The total is therefore 300 + 128 + 1024 + 3 * 8 = 1476 MB.
        /// </summary>
        public static readonly UInt64 GptDiskExtraPartitionSpaceMb = (EfiSystemPartitionSizeMb + MsReservedPartitionSizeMb + MsRecoveryPartitionSizeMb) + CylinderBufferSize * 3;
    }
}
