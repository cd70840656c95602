using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error data for a rejected query string: the bad item fills placeholder 0 and its context
    /// placeholder 1.
    /// </summary>
    [Serializable, DataContract]
    public class InvalidQueryStringCategory : ErrorCategory
    {
        /// <summary>
        /// The invalid query item that caused the error
        /// </summary>
        [MessageArgument(0), DataMember]
        public string InvalidItem { get; set; }

        /// <summary>
        /// The context for the error
        /// </summary>
        [MessageArgument(1), DataMember]
        public string Context { get; set; }
    }
}
