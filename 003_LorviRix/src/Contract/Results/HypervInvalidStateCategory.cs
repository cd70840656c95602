/*
 * Error category that names the operation involved, serialized and tagged as message argument 0.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable]
    [DataContract]
    public class HypervInvalidStateCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string OperationName { get; set; }
    }
}
