using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error data for an AHV client failure. ErrorCode is nullable, so placeholder 2 can be empty
    /// when no code was returned.
    /// </summary>
    [Serializable, DataContract]
    public class AhvClientErrorCategory : ErrorCategory
    {
        /// <summary>The Message of the Ahv error category</summary>
        [MessageArgument(0), DataMember]
        public string Message { get; set; }

        /// <summary>The detailed Message of the Ahv error category</summary>
        [MessageArgument(1), DataMember]
        public string DetailedMessage { get; set; }

        /// <summary>The ErrorCode of the Ahv error category</summary>
        [MessageArgument(2), DataMember]
        public int? ErrorCode { get; set; }
    }
}
