using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Extends the Xen error data with placeholders 3 and 4, after the three placeholders of the
    /// base category.
    /// </summary>
    [Serializable, DataContract]
    public class XenHostIsNotCoordinatorErrorCategory : XenErrorCategory
    {
        /// <summary>
        /// The actual IP address of the Coordinator server.
        /// </summary>
        [MessageArgument(3), DataMember]
        public string CoordinatorAddress { get; set; }
        /// <summary>
        /// The IP address you have entered for the Xen Server.
        /// </summary>
        [MessageArgument(4), DataMember]
        public string HostAddress { get; set; }
    }
}
