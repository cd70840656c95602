/*
 * Error category that records the command sent and the response received, tagged as message
 * arguments 0 and 1.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class XenApiErrorCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string Command { get; set; }

        [DataMember, MessageArgument(1)]
        public string Response { get; set; }
    }
}
