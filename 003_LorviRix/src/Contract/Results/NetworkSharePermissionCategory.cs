/*
 * Error category that names one network share, serialized and tagged as message argument 0.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class NetworkSharePermissionCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string NetworkShare { get; set; }
    }
}
