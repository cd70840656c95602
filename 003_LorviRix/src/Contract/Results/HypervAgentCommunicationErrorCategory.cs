/*
 * Error category that carries the exception message and the address of the failed communication.
 * Both are serialized and tagged as message arguments 0 and 1, in that order.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// HypervAgentCommunicationErrorException.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HypervAgentCommunicationErrorCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string ExceptionMessage { get; set; }

        [DataMember, MessageArgument(1)]
        public string Address { get; set; }
    }
}
