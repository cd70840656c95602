using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error data for an altitude check failure; the context string fills message placeholder 0.
    /// </summary>
    [Serializable, DataContract]
    public class AltitudeCheckErrorCategory : ErrorCategory
    {
        /// <summary>
        /// The context of the status error
        /// </summary>
        [MessageArgument(0), DataMember]
        public string Context { get; set; }
    }
}
