using System;

namespace LorviRix.Contract.GuestServices
{
    /// <summary>
    /// Minimal image information representation object, used to quickly retrieve the GUID of
    /// the image data in the guest, which can be used to determine whether to synchronize its 
    /// image with the host. This type is serialized differently from Management Layer; DataContract
    /// and DataMember attributes are not needed, and may cause problems.
    /// </summary>
    [Serializable]
    public class ImageInfo
    {
        /// <summary>Gets or sets the Id of the OS layer for the linked-clone.</summary>
        public long OsLayerId { get; set; }

        /// <summary>Gets or sets the Guid of the OS layer for the linked-clone.</summary>
        public Guid OsLayerGuid { get; set; }

        /// <summary>Gets or sets the name of the OS layer for the linked-clone.</summary>
        public string OsLayerName { get; set; }
    }
}
