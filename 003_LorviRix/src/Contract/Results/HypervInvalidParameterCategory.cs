/*
 * Error category that carries a free-text details string about an invalid parameter, serialized
 * and tagged as message argument 0.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// HypervInvalidParameterException.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HypervInvalidParameterCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string Details { get; set; }
    }
}
