using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error is due to an item not being found such as a record in the database.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ItemNotFoundCategory : ErrorCategory
    {
        /// <summary>
        /// Argument 0 names the kind of item that was sought.
        /// </summary>
        [DataMember, MessageArgument(0)]
        public string Item { get; set; }

        // This is intentionally not a string, because it's not something we should do any formatting to.
        [DataMember, MessageArgument(1)]
        public object AdditionalInfo { get; set; }
    }
}
