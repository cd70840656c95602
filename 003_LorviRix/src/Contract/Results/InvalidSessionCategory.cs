/*
 * Security error category that carries the user's host address, serialized and tagged as message
 * argument 0.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// The user's session is invalid.
    /// </summary>
    [Serializable, DataContract]
    public class InvalidSessionCategory : SecurityCategory
    {
        [DataMember, MessageArgument(0)]
        public string UserHostAddress { get; set; }
    }
}
