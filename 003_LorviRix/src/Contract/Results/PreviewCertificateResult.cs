using System.Runtime.Serialization;
using LorviRix.Contract.Security;

namespace LorviRix.Contract.Results
{
    ///<summary>Result from querying the current vCenter server for its certificate</summary>
    [DataContract]
    public class PreviewCertificateResult : ResultBase
    {
        ///<summary>Gets or sets the preview certificate</summary>
        [DataMember]
        public CertificateInfo PreviewCertificate { get; set; }
    }
}
