using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    ///<summary>Category data for an GCP error</summary>
    [DataContract, Serializable]
    public class GcpErrorCategory : ErrorCategory
    {
        /// <summary>User action that caused the error</summary>
        [MessageArgument(0), DataMember]
        public virtual string Operation { get; set; }

        /// <summary>Target of the operation that caused the error</summary>
        [MessageArgument(1), DataMember]
        public virtual string Target { get; set; }

        /// <summary>Code of the error</summary>
        [MessageArgument(2), DataMember]
        public virtual string Code { get; set; }

        /// <summary>Location of the error</summary>
        [MessageArgument(3), DataMember]
        public virtual string Location { get; set; }

        /// <summary>Message of the error</summary>
        [MessageArgument(4), DataMember]
        public virtual string Message { get; set; }
    }
}
