/*
 * Serializable validator with no state. Its own check rejects every certificate, leaving any other
 * outcome to the CertificateValidator base class.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;

namespace LorviRix.Adapters.ioc.Castle.Facilities.HttpClient
{
	[JsonObject]
	[ExcludeFromCodeCoverage]
	public class ValidCertificate : CertificateValidator
	{
		public ValidCertificate()
		{
		}

		protected internal override bool Validate(X509Certificate cert, X509Chain chain) => false;
	}
}
