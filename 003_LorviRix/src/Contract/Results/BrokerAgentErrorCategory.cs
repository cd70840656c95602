/*
 * Error category that pairs an object name with an exception message; the name is message argument
 * 0 and the message is argument 1.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class BrokerAgentErrorCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string ObjectName { get; set; }

        [DataMember, MessageArgument(1)]
        public string ExceptionMessage { get; set; }
    }
}
