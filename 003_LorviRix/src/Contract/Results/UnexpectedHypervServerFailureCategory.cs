using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class UnexpectedHypervServerFailureCategory : UnexpectedFailureCategory
    {
        /// <summary>
        /// Indexes 0 and 1 belong to the base class, so numbering continues at 2; reusing a lower
        /// index would clash with the base placeholders.
        /// </summary>
        [DataMember, MessageArgument(2)] // Since this is derived, the arguments become incremental.
        public string ServerAddress { get; set; }
    }
}
