using System.Runtime.Serialization;

namespace LorviRix.Contract.Commands
{
    /// <summary>
    /// Command for system diagnostics
    /// </summary>
    [DataContract]
    public class GatherDiagnosticsCommand : AuthenticatedCommandBase
    {
        /// <summary>
        /// Whether to tar core files - typically this is not advisable. Optional
        /// </summary>
        [DataMember(IsRequired = false, Name = "IncludeCoreFiles")]
        public bool IncludeCoreFiles { get; set; }

        /// <summary>
        /// A URL to POST the diagnosed logs to - optional
        /// </summary>
        [DataMember(IsRequired = false, Name = "UrlToUpload")]
        public string UrlToUpload { get; set; }
        
        /// <summary>
        /// Token to identify a URL to upload - only used with UrlToUpload
        /// </summary>
        [DataMember(IsRequired = false, Name = "Token")]
        public string Token { get; set; }
    }
}
