using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Base class for any results that could be serialized in an OData format from a web api call
    /// </summary>
    [DataContract, Serializable]
    public class WebResultBase : ResultBase
    {
        /// <summary>
        /// A message that completed successfully but has additional information
        /// </summary>
        [DataMember]
        public string Warning { get; set; }

        /// <summary>
        /// The details to a warning message that completed successfully but has additional information
        /// </summary>
        [DataMember]
        public string WarningDetail { get; set; }

        /// <summary>
        /// Gets a string representation of the result
        /// </summary>
        public override string ToString()
        {
            // Without an error, the warning is shown, or an empty string if there is none.
            return Error == null ? Warning ?? "" : Error.ToString();
        }
    }
}
