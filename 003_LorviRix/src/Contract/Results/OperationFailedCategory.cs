/*
 * Error category that pairs an operation name with a message, serialized and tagged as message
 * arguments 0 and 1.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable]
    [DataContract]
    public class OperationFailedCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string Operation { get; set; }

        [DataMember, MessageArgument(1)]
        public string Message { get; set; }
    }
}
