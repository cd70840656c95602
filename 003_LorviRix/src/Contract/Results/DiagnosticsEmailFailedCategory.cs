using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Message argument 0 is where the diagnostics were left, so the user can fetch them by hand.
    /// </summary>
    [Serializable, DataContract]
    public class DiagnosticsEmailFailedCategory : ErrorCategory
    {
        /// <summary>
        /// Gets or sets the location of the diagnostics on the broker.
        /// </summary>
        [DataMember, MessageArgument(0)]
        public string Link { get; set; }
    }
}
