using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error is due to a directory not being empty.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DirectoryNotEmptyCategory : ErrorCategory
    {
        /// <summary>
        /// Argument 0 is the directory path that still holds entries.
        /// </summary>
        [DataMember, MessageArgument(0)]
        public string path { get; set; }
    }
}
