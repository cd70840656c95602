using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Result for gathring Diagnostics,includes the file path.
    /// </summary>
    [DataContract]
    public class GatherDiagnosticsResult : ResultBase
    {
        /// <summary>
        /// Gets or sets the file location.
        /// </summary>
        [DataMember]
        public string FileLocation { get; set; }
    }
}
