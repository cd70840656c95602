using LorviRix.Contract.Security;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Result for GenerateCertificateResult which holds generated certificate
    /// </summary>
    [DataContract]
    public class GenerateCertificateResult : ResultBase
    {
        ///<summary>Generated Certificate</summary>
        [DataMember]
        public CertificateInfo GeneratedCertificate { get; set; }
    }
}
