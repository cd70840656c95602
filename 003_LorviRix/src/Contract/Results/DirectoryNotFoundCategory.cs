using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error is due to a directory not being found.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DirectoryNotFoundCategory : ErrorCategory
    {
        /// <summary>
        /// Argument 0 is the directory path that was not found.
        /// </summary>
        [DataMember, MessageArgument(0)]
        public string path { get; set; }
    }
}
