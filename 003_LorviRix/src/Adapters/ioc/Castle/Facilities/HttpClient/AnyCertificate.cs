/*
 * Certificate validator whose own check always passes, so the base class accepts any presented
 * certificate, whatever its chain or name errors.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;

namespace LorviRix.Adapters.ioc.Castle.Facilities.HttpClient
{
    [JsonObject]
    [ExcludeFromCodeCoverage]
    public class AnyCertificate : CertificateValidator
    {
        protected override internal bool Validate(X509Certificate cert, X509Chain chain)
        {
            return true;
        }
    }
}
