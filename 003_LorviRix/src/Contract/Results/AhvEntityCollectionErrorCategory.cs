using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorviRix.Base.Extensions;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error data for an AHV entity failure. Only EntityList is serialized, and the joined form is
    /// computed for message placeholder 1, so a null list reaches the extension method as null.
    /// </summary>
    [Serializable, DataContract]
    public class AhvEntityCollectionErrorCategory : ErrorCategory
    {
        /// <summary>The Message of the Ahv error category</summary>
        [MessageArgument(0), DataMember]
        public string Message { get; set; }

        /// <summary>The list of entities, comma joined</summary>
        [MessageArgument(1)]
        public string EntitiesCommaJoined => EntityList.ToStringWithSeparator(",");

        /// <summary>The list of entities</summary>
        [DataMember]
        public List<string> EntityList { get; set; }
    }
}
