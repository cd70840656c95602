using LorviRix.Contract.Security;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error is due to certificate errors.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CertificateErrorCategory : ErrorCategory
    {
        /// <summary>
        /// The list of certificate errors for the caller to inspect; nothing here is a message
        /// argument.
        /// </summary>
        [DataMember]
        public CertificateError[] CertErrors { get; set; }
    }
}
