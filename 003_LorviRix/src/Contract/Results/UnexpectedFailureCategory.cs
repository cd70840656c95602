/*
 * Error category for unexpected failures. It carries the exception message and details as message
 * arguments 0 and 1, plus a serialized failed-operation name that is not a message argument.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class UnexpectedFailureCategory : ErrorCategory
    {
        public UnexpectedFailureCategory()
        {
               // Keeps argument 1 non-null until a caller assigns real details.
               ExceptionDetails = "<No Details>";
        }

        [DataMember, MessageArgument(0)]
        public string ExceptionMessage { get; set; }

        [DataMember, MessageArgument(1)]
        public string ExceptionDetails { get; set; }

        [DataMember]
        public string FailedOperation { get; set; }
    }
}
