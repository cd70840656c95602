/*
 * Error category that holds a path and a system-supplied message, serialized and tagged as message
 * arguments 0 and 1.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class DirectoryAccessErrorCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string Path { get; set; }

        [DataMember, MessageArgument(1)]
        public string SystemMessage { get; set; }
    }
}
