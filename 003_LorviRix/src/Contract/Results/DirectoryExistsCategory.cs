using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error is due to a directory already existing.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DirectoryExistsCategory : ErrorCategory
    {
        /// <summary>
        /// Argument 0 is the directory path that already exists.
        /// </summary>
        [DataMember, MessageArgument(0)]
        public string path { get; set; }
    }
}
