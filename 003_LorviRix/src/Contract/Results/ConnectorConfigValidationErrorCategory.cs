/*
 * Error category listing connector configuration validation errors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class ConnectorConfigValidationErrorCategory : ErrorCategory
    {
        /// <summary>
        /// GlobalizedError maps argument key 0 to this list object itself, not to a joined string.
        /// </summary>
        [DataMember, MessageArgument(0)]
        public List<string> ValidationErrorList { get; set; }
    }
}
