using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Message argument 0 is the path of the disk being resized.
    /// </summary>
    [Serializable, DataContract]
    public class ResizeDiskErrorCategory : ErrorCategory
    {
        /// <summary>
        /// Gets or sets the path to the disk the workticket is attempting to resize.
        /// </summary>
        [DataMember, MessageArgument(0)]
        public string DiskPath { get; set; }
    }
}
