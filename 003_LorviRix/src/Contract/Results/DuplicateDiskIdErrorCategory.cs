/*
 * Error category that names two disk paths sharing one identifier, plus that identifier. They are
 * tagged as message arguments 0, 1 and 2 in declaration order.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class DuplicateDiskIdErrorCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string DiskPath { get; set; }

        [DataMember, MessageArgument(1)]
        public string DuplicateDiskPath { get; set; }

        [DataMember, MessageArgument(2)]
        public string NonUniqueId { get; set; }
    }
}
