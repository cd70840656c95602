using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error is due to an invalid pending operation.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvalidPendingOperationCategory : ErrorCategory
    {
        /// <summary>
        /// Sent with the error but not placed in the message text.
        /// </summary>
        [DataMember]
        public long PendingOperationId { get; set; }
    }
}
