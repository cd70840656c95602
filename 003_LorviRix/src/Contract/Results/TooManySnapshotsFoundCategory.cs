using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error is due to finding more than one snapshot in the database with the given name.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TooManySnapshotsFoundCategory : ErrorCategory
    {
        /// <summary>
        /// {1} is the number of matches found; it is an int and formatted as such.
        /// </summary>
        [DataMember, MessageArgument(0)]
        public string SnapshotName { get; set; }

        [DataMember, MessageArgument(1)]
        public int NumberFound { get; set; }
    }
}
