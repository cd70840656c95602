/*
 * Validator that accepts a certificate when its hash string equals the configured hash, compared
 * case-insensitively. Json.NET can set Hash through the constructor parameter.
 */
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;

namespace LorviRix.Adapters.ioc.Castle.Facilities.HttpClient
{
	[JsonObject]
	public class TrustedCertificate : CertificateValidator
	{
		public string Hash { get; }

		public TrustedCertificate(string hash)
		{
			Hash = hash;
		}

		protected internal override bool Validate(X509Certificate cert, X509Chain chain) => Hash.Equals(cert.GetCertHashString(), System.StringComparison.OrdinalIgnoreCase);
	}
}
