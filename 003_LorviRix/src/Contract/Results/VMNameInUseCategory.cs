/*
 * Error category that names the VM whose name is already taken, tagged as message argument 0.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class VmNameInUseCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string VmName { get; set; }
    }
}
