/*
 * Error category that holds one identifier, name or address string as message argument 0.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class UnableToFindVmCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string VmIdOrNameOrIp { get; set; }
    }
}
