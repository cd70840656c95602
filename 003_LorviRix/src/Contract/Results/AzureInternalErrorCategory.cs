/*
 * Error category that holds a single exception message, serialized and tagged as message argument
 * 0.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable]
    [DataContract]
    public class AzureInternalErrorCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string ExceptionMessage { get; set; }
    }
}
