/*
 * Routes certificate checks to a validator chosen per request. Create turns a cert-validator-https
 * URI into https, builds the request through the factory and ties the current context validator to
 * that request object. Validate is called with the request as sender; it looks up that validator,
 * detaches it and returns its verdict, or null when the sender has none attached.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using LorviRix.Interfaces;

namespace LorviRix.Adapters.ioc.Castle.Facilities.HttpClient
{
    internal class HttpWebRequestCertificateValidator : ICertificateValidationContributor, IWebRequestCreate
    {
        private readonly IContextService<ICertificateValidator> _certValidator;
        private readonly IWebRequestFactory _requestFactory;
        /// <summary>
        /// Keyed weakly on the request, so an entry disappears once its request is collected and
        /// never keeps it alive.
        /// </summary>
        private readonly ConditionalWeakTable<object, ICertificateValidator> _requestValidators = new ConditionalWeakTable<object, ICertificateValidator>();

        public HttpWebRequestCertificateValidator(IContextService<ICertificateValidator> certValidator, IWebRequestFactory requestFactory)
        {
            _certValidator = certValidator;
            _requestFactory = requestFactory;
        }

        public bool? Validate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            ICertificateValidator certificateValidator;
            // Removing the entry makes the lookup one-shot: a later callback for the same sender
            // gets null, as does one that loses a race to Remove.
            return _requestValidators.TryGetValue(sender, out certificateValidator) && _requestValidators.Remove(sender)
                ? certificateValidator.Validate(cert, chain, sslPolicyErrors)
                : (bool?) null;
        }

        public WebRequest Create(Uri uri)
        {
            var builder = new UriBuilder(uri) {Scheme = "https"};
            var request = _requestFactory.Create(builder.Uri);

            var validator = _certValidator.Current;
            // With no current validator the request is returned untracked, and Validate will
            // answer null for it.
            if (validator != null)
            {
                _requestValidators.Add(request, validator);
            }
            return request;
        }
    }
}
