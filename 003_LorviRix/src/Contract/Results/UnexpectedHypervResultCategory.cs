/*
 * Error category that carries the name of the WMI type involved, serialized and tagged as message
 * argument 0.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// UnexpectedHypervResultException.
    /// </summary>
    [Serializable, DataContract]
    public class UnexpectedHypervResultCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string WmiType { get; set; }
    }
}
