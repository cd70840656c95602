namespace LorviRix.Contract
{
    /// <summary>
    /// Provides ip, dns and ntp settings.
    /// </summary>
    public class NetworkConfiguration
    {
        /// <summary>
        /// Gets or sets if the network adapter should use a static ip address configuration.
        /// </summary>
        public bool UseStaticIp { get; set; }
        /// <summary>
        /// Gets or sets the ip address.
        /// </summary>
        public string IpAddress { get; set; }
        /// <summary>
        /// Gets or sets the subnet mask address.
        /// </summary>
        public string SubnetMask { get; set; }
        /// <summary>
        /// Gets or sets the gateway address.
        /// </summary>
        public string Gateway { get; set; }
        /// <summary>
        /// Gets or sets the primary dns server.
        /// </summary>
        public string PrimaryDnsServer { get; set; }
        /// <summary>
        /// Gets or sets the secondary dns server.
        /// </summary>
        public string SecondaryDnsServer { get; set; }
        /// <summary>
        /// Gets or sets the primary ntp server.
        /// </summary>
        public string PrimaryNtpServer { get; set; }
        /// <summary>
        /// Gets or sets the secondary ntp server.
        /// </summary>
        public string SecondaryNtpServer { get; set; }
        /// <summary>
        /// Gets or sets the time zone id for the time server.
        /// </summary>
        public string TimeZone { get; set; }
    }
}
