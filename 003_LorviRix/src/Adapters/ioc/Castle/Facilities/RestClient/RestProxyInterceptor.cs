/*
 * Turns calls on a Castle DynamicProxy interface into HTTP requests. Intercept looks up a
 * translator for the called method; the translator builds the request, supplies the cancellation
 * token, reads the response and turns the running task into the method's return value. Handle adds
 * headers from the ambient context, sends the request, follows Location headers with GET requests
 * and passes the final response back to the translator. The serializer is created once per
 * interceptor, and its Context is overwritten with the current invocation on every call.
 */
using System;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Castle.DynamicProxy;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using log4net;
using LorviRix.Adapters.ioc.Castle.Facilities.HttpClient;
using LorviRix.Interfaces;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    internal class RestProxyInterceptor : IInterceptor
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Used when the constructor gets no settings: camelCase property names, enums written as
        /// camelCase strings, and no type names in the JSON.
        /// </summary>
        internal static readonly JsonSerializerSettings DefaultSerializerSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            Converters = {new StringEnumConverter {NamingStrategy = new CamelCaseNamingStrategy()}},
            TypeNameHandling = TypeNameHandling.None
        };

        private readonly Uri _baseUri;
        private readonly IContextService<RestClientContext> _context;
        private readonly IRestMethodTranslatorLibrary _translatorLibrary;
        private readonly IHttpClient _client;
        private readonly IRestErrorResponseHandler _errorHandler;
        private readonly IJsonSerializer _serializer;
        /// <summary>
        /// Converted to a JObject on each request and passed to CreateRequest; if it implements
        /// IRestClientArgs, its CertificateValidator also applies to sends.
        /// </summary>
        private readonly object _args;
        private readonly IContextService<ICertificateValidator> _certContext;

        public RestProxyInterceptor(
            Uri baseUri,
            IContextService<RestClientContext> context,
            IRestMethodTranslatorLibrary translatorLibrary,
            IHttpClient client,
            IRestErrorResponseHandler errorHandler,
            IJsonSerializerFactory serializerFactory,
            IContextService<ICertificateValidator> certContext,
            JsonSerializerSettings serializerSettings = null,
            object args = null)
        {
            _baseUri = baseUri;
            _context = context;
            _translatorLibrary = translatorLibrary;
            _client = client;
            _errorHandler = errorHandler;
            _certContext = certContext;
            _serializer = serializerFactory.Create(serializerSettings ?? DefaultSerializerSettings);
            // Falls back to an empty object so JObject.FromObject never receives null.
            _args = args ?? new object();
        }

        public void Intercept(IInvocation invocation)
        {
            var handler = _translatorLibrary.GetTranslator(invocation.Method);
            // Handle starts at once, and GetReturnValue decides what the proxied method returns
            // from the pending task.
            invocation.ReturnValue = handler.GetReturnValue(Handle(invocation, handler));
        }

        private async Task<object> Handle(IInvocation invocation, IRestMethodTranslator handler)
        {
            var cancellationToken = handler.GetCancellationToken(invocation.Arguments);
            // Puts the invocation into the serializer's streaming context, where converters can
            // reach it while the request is built and the response is read.
            _serializer.Context = new StreamingContext(StreamingContextStates.All, invocation);
            using (var request = handler.CreateRequest(_baseUri, invocation.Arguments, JObject.FromObject(_args), _serializer))
            {
                ApplyContext(request);
                // The response is disposed once HandleResponse returns, so the translator must
                // finish reading the content before then.
                using (var response = await FollowLocation(request, cancellationToken).ConfigureAwait(false))
                {
                    var result = await handler.HandleResponse(response, _serializer).ConfigureAwait(false);
                    return result;
                }
            }
        }

        private async Task<HttpResponseMessage> FollowLocation(HttpRequestMessage request, CancellationToken ct)
        {
            var args = _args as IRestClientArgs;
            HttpResponseMessage response;
            // A null resource is legal in a using statement; the validator is set only while
            // SendAsync waits for the headers.
            using (args != null && args.CertificateValidator != null ? _certContext.Set(args.CertificateValidator) : null)
                response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, ct).ConfigureAwait(false);

            try
            {
                // Errors are checked first, so a failed response that has a Location header throws
                // and is not followed.
                _errorHandler.EnsureSuccessful(response);

                if (response.Headers.Location == null)
                    return response;

                var newLocation = response.Headers.Location;
                response.Dispose();
                // Cleared so the catch block cannot dispose it a second time.
                response = null;

                Log.InfoFormat("Response has location header getting result from {0}", newLocation);

                using (var newRequest = new HttpRequestMessage(HttpMethod.Get, newLocation))
                {
                    // Original headers, including any added by ApplyContext, go only to a relative
                    // location or the same scheme, host and port; any other host gets a bare GET.
                    if (IsSameHost(request, newLocation))
                        foreach (var header in request.Headers)
                            newRequest.Headers.Add(header.Key, header.Value);

                    // Recurses until a response without a Location header arrives; only that final
                    // response reaches the caller.
                    return await FollowLocation(newRequest, ct).ConfigureAwait(false);
                }
            }
            catch
            {
                response?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Compares only scheme and server and ignores case, so paths and queries do not matter.
        /// </summary>
        private static bool IsSameHost(HttpRequestMessage request, Uri location) =>
            !location.IsAbsoluteUri ||
            Uri.Compare(location, request.RequestUri, UriComponents.SchemeAndServer, UriFormat.SafeUnescaped, StringComparison.OrdinalIgnoreCase) == 0;

        private void ApplyContext(HttpRequestMessage request)
        {
            // Context headers are added only to the first request; later hops get them only
            // through the same-host copy.
            var headers = _context.Current?.AdditionalHeaders;
            if (headers == null)
                return;

            foreach (var header in headers)
            {
                request.Headers.Add(header.Key, header.Value);
            }
        }
    }
}
