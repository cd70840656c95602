/*
 * Error category that names the switch that was looked up, tagged as message argument 0.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class UnableToFindVirtualSwitchCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string SwitchName { get; set; }
    }
}
