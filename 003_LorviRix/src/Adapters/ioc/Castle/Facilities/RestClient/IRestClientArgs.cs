/*
 * Declares the certificate validator that REST client argument objects expose.
 */
using LorviRix.Adapters.ioc.Castle.Facilities.HttpClient;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    public interface IRestClientArgs
    {
        ICertificateValidator CertificateValidator { get; }
    }
}
