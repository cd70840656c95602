using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error data for a Xen failure, using placeholders 0 to 2. Derived categories continue
    /// numbering from 3, so these indexes must stay fixed.
    /// </summary>
    [Serializable, DataContract]
    public class XenErrorCategory : ErrorCategory
    {
        /// <summary>
        /// The Message of the Xen error category
        /// </summary>
        [MessageArgument(0), DataMember]
        public virtual string Message { get; set; }
        /// <summary>
        /// The Xen error name
        /// </summary>
        [MessageArgument(1), DataMember]
        public virtual string Name { get; set; }
        /// <summary>
        /// The Xen error description
        /// </summary>
        [MessageArgument(2), DataMember]
        public virtual string Description { get; set; }
    }
}
