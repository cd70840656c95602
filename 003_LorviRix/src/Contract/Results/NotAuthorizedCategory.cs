using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error data for a missing authorization: the user fills placeholder 0 and the comma-separated
    /// missing rights fill placeholder 1.
    /// </summary>
    [Serializable, DataContract]
    public class NotAuthorizedCategory : ErrorCategory
    {
        /// <summary>
        /// The user the error occurred for
        /// </summary>
        [MessageArgument(0), DataMember]
        public string User { get; set; }

        /// <summary>
        /// A comma-separated list of Ralrelia Precision rights that the user was missing and which the applicable Precision privilege requires
        /// </summary>
        [MessageArgument(1), DataMember]
        public string MissingRights { get; set; }
    }
}
