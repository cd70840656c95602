
namespace LorviRix.Contract.GuestServices
{
    /// <summary>
    /// Consts used by the GuestServices infrastructure
    /// </summary>
    public static class GuestServiceConstants
    {
        /// <summary>
        /// The path that all of our Guest Manager data is stored under
        /// </summary>
        public const string EtcWindowsPath = @"Program Files\Ralrelia\Etc";

        /// <summary>
        /// The file name of the guest layer info file.
        /// </summary>
        public const string GuestLayerFilename = "Layers.json";

        /// <summary>
        /// The file name of the layer assignment info file for the guest manager.
        /// </summary>
        public const string LayerAssignmentFilename = "ElasticLayerAssignments.json";

        /// <summary>
        /// The file name of the page share info file for the guest manager.
        /// </summary>
        public const string ShareFilename = "Shares.json";

        /// <summary>
        /// The file name of the page share assignment info file for the guest manager.
        /// </summary>
        public const string ShareAssignmentFilename = "ShareAssignments.json";

        /// <summary>
        /// The file name of the image info file for the guest manager.
        /// </summary>
        public const string ImageInfoFileName = "ImageInfo.json";

        /// <summary>
        /// The file name of the image metadata info file for the guest manager.
        /// </summary>
        public const string ImageMetadataFileName = "ImageMetadata.json";

        /// <summary>
        /// The file name of the machine image association info file for the guest manager.
        /// </summary>
        public const string MachineAssociationFilename = "MachineAssociations.json";

        /// <summary>
        /// The file name of the operating system type file for the guest manager.
        /// </summary>
        public const string OsTypeFilename = "OSType.txt";

        /// <summary>Default UserLayerOSReverted flag used when none of its value was received from the Management Layer.</summary>
        public const int UserLayerOsRevertedDefault = 0;

        /// <summary>Value to exclude UserLayerOSReverted in the Guest Image logic: applicable to Boot type layers only to preserve their WRITE content.</summary>
        public const int UserLayerOsNotReverted = UserLayerOsRevertedDefault + 7201969;

        /// <summary>Default UserLayerLogMoveFileDeletes flag used when none of its value was received from the Management Layer.</summary>
        public const int UserLayerLogMoveFileDeletesDefault = 0;

        /// <summary>Value to specify the default value by the Guest Image logic.</summary>
        public const int ElasticLayersEnabledDefault = 1;

        /// <summary>
        /// Default timeout in seconds, waiting for the user layer
        /// </summary>
        public const int DefaultUserLayerCreationTimeoutSec = 10;
        
        /// <summary>The Guest Manager data path with forward slashes</summary>
        public static string EtcLinuxPath => EtcWindowsPath.Replace('\\', '/');
    }
}
