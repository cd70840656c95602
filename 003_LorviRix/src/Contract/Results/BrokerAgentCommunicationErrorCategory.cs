/*
 * Error category shaped like the agent communication category: an exception message and an
 * address, both serialized and tagged as message arguments 0 and 1.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// AgentCommunicationErrorException.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BrokerAgentCommunicationErrorCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string ExceptionMessage { get; set; }

        [DataMember, MessageArgument(1)]
        public string Address { get; set; }
    }
}
