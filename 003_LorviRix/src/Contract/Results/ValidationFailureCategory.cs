/*
 * Error category with two generic string parameters as message arguments 0 and 1. It also
 * serializes an array of validation failures that is not a message argument.
 */
using LorviRix.Contract.Attributes;
using LorviRix.Validation;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class ValidationFailureCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string Param0 { get; set; }

        [DataMember, MessageArgument(1)]
        public string Param1 { get; set; }

        [DataMember]
        public PelbenorValidationFailure[] ValidationFailures { get; set; }
    }
}
