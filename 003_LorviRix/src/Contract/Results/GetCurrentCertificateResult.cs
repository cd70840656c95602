using System.Runtime.Serialization;
using LorviRix.Contract.Security;

namespace LorviRix.Contract.Results
{
    ///<summary>Result of query for current certificat from db</summary>
    [DataContract]
    public class GetCurrentCertificateResult : ResultBase
    {
        ///<summary>Save certificate detail</summary>
        [DataMember]
        public CertificateInfo CurrentCertificate { get; set; }
    }
}
