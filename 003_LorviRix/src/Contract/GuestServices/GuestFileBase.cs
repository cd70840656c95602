namespace LorviRix.Contract.GuestServices
{
    /// <summary>
    /// Base type for all of our persisted guest file representations. Needed to retrieve the path against before deserializing the file.
    /// </summary>
    public abstract class GuestFileBase
    {
        /// <summary>
        /// Gets or sets the MA IP address
        /// </summary>
        public string MaIpAddress { get; set; }
    }
}
