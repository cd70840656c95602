using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error data for an AHV task without a method name: the method name fills placeholder 0 and
    /// the task fills placeholder 1.
    /// </summary>
    [Serializable, DataContract]
    public class AhvInvalidTaskMissingMethodNameErrorCategory : ErrorCategory
    {
        /// <summary>The MethodName of the Ahv error category</summary>
        [MessageArgument(0), DataMember]
        public string MethodName { get; set; }

        /// <summary>The Task of the Ahv error category</summary>
        [MessageArgument(1), DataMember]
        public string Task { get; set; }
    }
}
