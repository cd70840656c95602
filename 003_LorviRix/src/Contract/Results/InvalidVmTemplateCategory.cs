using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error data for an unusable VM template: the template resource id fills placeholder 0 and the
    /// issue found fills placeholder 1.
    /// </summary>
    [Serializable, DataContract]
    public class InvalidVmTemplateCategory : ErrorCategory
    {
        /// <summary>
        /// The resource id of the selected vm template
        /// </summary>
        [MessageArgument(0), DataMember]
        public string Template { get; set; }

        /// <summary>
        /// The issue the command encountered when trying to use the selected vm template
        /// </summary>
        [MessageArgument(1), DataMember]
        public string Issue { get; set; }
    }
}
