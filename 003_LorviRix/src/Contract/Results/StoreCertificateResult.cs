using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Result for StoreCertificateResult
    /// </summary>
    [DataContract]
    public class StoreCertificateResult : ResultBase
    {}
}
