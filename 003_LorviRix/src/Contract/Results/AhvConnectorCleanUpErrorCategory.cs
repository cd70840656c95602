/*
 * Error category carrying the message text for an Ahv connector clean-up error, exposed as message
 * argument 0.
 */
using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class AhvConnectorCleanUpErrorCategory : ErrorCategory
    {
        /// <summary>The Message of the Ahv error category</summary>
        [MessageArgument(0), DataMember]
        public string Message { get; set; }
    }
}
