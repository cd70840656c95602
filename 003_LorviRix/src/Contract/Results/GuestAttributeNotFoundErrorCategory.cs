/*
 * Error category naming the missing guest attribute, which error messages receive as argument 0
 * and under its property name.
 */
using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class GuestAttributeNotFoundErrorCategory : ErrorCategory
    {
        /// <summary>
        /// The missing guest attribute
        /// </summary>
        [MessageArgument(0), DataMember]
        public string Attribute { get; set; }
    }
}
