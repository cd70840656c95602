using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Message argument 0 is the device path of the volume or snapshot.
    /// </summary>
    [Serializable, DataContract]
    public class LvmFileSystemErrorCategory : ErrorCategory
    {
        /// <summary>
        /// Gets or sets the location of a LVM disk container or snapshot.
        /// </summary>
        [DataMember, MessageArgument(0)]
        public string DevicePath { get; set; }
    }
}
