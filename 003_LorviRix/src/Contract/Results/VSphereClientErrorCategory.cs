using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error data for a vSphere client failure. Message and Type fill placeholders 0 and 1; Fault
    /// goes over the data contract but is skipped by XML serialization.
    /// </summary>
    [Serializable, DataContract]
    public class VSphereClientErrorCategory : ErrorCategory
    {
        /// <summary>The Message of the error category</summary>
        [MessageArgument(0), DataMember]
        public string Message { get; set; }

        /// <summary>The Type of the error category</summary>
        [MessageArgument(1), DataMember]
        public string Type { get; set; }

        /// <summary>The Fault of the error category</summary>
        [XmlIgnore, DataMember]
        public object Fault { get; set; }
    }
}
