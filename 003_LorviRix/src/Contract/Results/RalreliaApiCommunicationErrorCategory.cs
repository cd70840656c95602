/*
 * Error category that serializes an exception message and the address involved, tagged as message
 * arguments 0 and 1.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable]
    [DataContract]
    public class RalreliaApiCommunicationErrorCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string ExceptionMessage { get; set; }

        [DataMember, MessageArgument(1)]
        public string Address { get; set; }
    }
}
