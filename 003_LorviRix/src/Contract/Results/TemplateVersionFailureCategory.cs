/*
 * Error category that records the current version and the minimum version as strings, tagged as
 * message arguments 0 and 1.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class TemplateVersionFailureCategory : ErrorCategory
    {
        [DataMember, MessageArgument(0)]
        public string CurrentVersion { get; set; }

        [DataMember, MessageArgument(1)]
        public string MinimumVersion { get; set; }
    }
}
