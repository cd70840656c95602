using Newtonsoft.Json;

namespace LorviRix.Contract.GuestServices
{
    using System;
    using LorviRix.Base.Extensions;
    using LorviRix.Interfaces;

    [Serializable]
    public class ShareInfo : IHaveId<long>
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string Path { get; set; }

        public int Priority { get; set; }

        public bool IsDefault { get; set; }

        /// <summary>
        /// The layer cannot be deleted as it is currently mounted.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LayerInUseMessage{ get; set; }

        /// <summary>
        /// The layer device is currently not mounted.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LayerUnavailableMessage { get; set; }

        /// <summary>
        /// OS Disk was not reverted.  Subsequent layer changes may have been applied to target instance.  Reboot
        /// to return to last reverted state.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string OsDiskNotRevertedMessage { get; set; }

        /// <summary>
        /// User layer disk file is not the expected size.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UserLayerBogusSizeMessage { get; set; }

        /// <summary>
        /// User layer revert failed.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UserLayerRepairFailureMessage { get; set; }

        /// <summary>
        /// Windows drivers are not signed.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DriversNotSignedMessage { get; set; }


        public ShareInfo Clone()
        {
            // A shallow copy; since every field is a string, a number or a bool, the clone shares
            // no mutable state with the original.
            return (ShareInfo)MemberwiseClone();
        }
    }
}
