/*
 * Error category that carries one disk path, serialized and tagged as message argument 0.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class DiskErrorCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string DiskPath { get; set; }
    }
}
