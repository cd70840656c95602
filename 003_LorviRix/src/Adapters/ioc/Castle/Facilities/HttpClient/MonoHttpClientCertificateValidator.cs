/*
 * HTTP message handler that ties a certificate validator to each outgoing request and answers
 * certificate callbacks for those requests. SendAsync tags the request with a fresh GUID header
 * and keeps the context's current validator in a static map under that id while the send runs.
 * Validate reads the id from a WebRequest sender's headers and defers to the stored validator, or
 * returns null for no opinion.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using log4net;
using LorviRix.Base;
using LorviRix.Interfaces;

namespace LorviRix.Adapters.ioc.Castle.Facilities.HttpClient
{
	public class MonoHttpClientCertificateValidator : DelegatingHandler, ICertificateValidationContributor
	{
		/// <summary>
		/// The header travels with the request, so the server also receives the id.
		/// </summary>
		public const string HeaderName = "ctx-al-cert-id";

		private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
		/// <summary>
		/// Static so that Validate, which gets only the sender, can find validators stored by any
		/// handler instance.
		/// </summary>
		private static readonly ConcurrentDictionary<string, ICertificateValidator> RequestCertValidators = new ConcurrentDictionary<string, ICertificateValidator>();

		private readonly IContextService<ICertificateValidator> _certValidator;

		public MonoHttpClientCertificateValidator(System.Net.Http.HttpMessageHandler innerHandler, IContextService<ICertificateValidator> certValidator) : base(innerHandler)
		{
			_certValidator = certValidator;
		}

		public bool? Validate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			Log.DebugFormat("Maybe validating certificate with policy errors: {0}", sslPolicyErrors);
			// Senders that are not a WebRequest, or that carry no known id, get null.
			if (sender is WebRequest request && RequestCertValidators.TryGetValue(request.Headers.Get(HeaderName) ?? "", out var validator))
			{
				Log.InfoFormat("Request is tagged, validating certificate with policy errors: {0}", sslPolicyErrors);
				return validator.Validate(cert, chain, sslPolicyErrors);
			}
			Log.DebugFormat("Request of type '{0}' not tagged, no opinion on the certificate's validity", sender?.GetType());
			return null;
		}

		protected override async Task<System.Net.Http.HttpResponseMessage> SendAsync(System.Net.Http.HttpRequestMessage request, CancellationToken cancellationToken)
		{
			// The scope stays open across the await, so the entry exists while the request is
			// sent. The using statement also accepts a null scope.
			using (CreateRequestScope(request))
				return await base.SendAsync(request, cancellationToken);
		}

		private ScopedAction<string> CreateRequestScope(System.Net.Http.HttpRequestMessage request)
		{
			var validator = _certValidator.Current;
			// With no current validator the request goes out untagged, and Validate returns null
			// for it.
			if (validator == null)
				return null;

			Log.DebugFormat("Creating request scope with validator of type {0}", validator.GetType());

			var id = Guid.NewGuid().ToString();
			request.Headers.Add(HeaderName, id);
			RequestCertValidators.TryAdd(id, validator);

			// The removal of the entry is tied to the returned scope, which SendAsync disposes.
			return ScopedAction.Create(id, i => RequestCertValidators.TryRemove(i, out _));
		}
	}
}
