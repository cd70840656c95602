/*
 * Error category that records the input value received and the value expected, tagged as message
 * arguments 0 and 1.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable]
    [DataContract]
    public class InvalidInputCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string InputValue { get; set; }

        [DataMember, MessageArgument(1)]
        public string ExpectedValue { get; set; }
    }
}
