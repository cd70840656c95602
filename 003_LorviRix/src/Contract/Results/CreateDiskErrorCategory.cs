/*
 * Error category that records a disk path and its parent disk path, tagged as message arguments 0
 * and 1.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class CreateDiskErrorCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string DiskPath { get; set; }

        [DataMember, MessageArgument(1)]
        public string ParentDiskPath { get; set; }
    }
}
