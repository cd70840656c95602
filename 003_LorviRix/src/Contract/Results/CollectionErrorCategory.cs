/*
 * Error category that carries a collection name and the broker's error text, serialized and tagged
 * as message arguments 0 and 1.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class CollectionErrorCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string CollectionName { get; set; }

        [DataMember, MessageArgument(1)]
        public string BrokerError { get; set; }
    }
}
