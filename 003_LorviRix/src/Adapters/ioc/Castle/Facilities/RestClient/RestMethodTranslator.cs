/*
 * Translates one interface method into an HTTP request, and its response back into a return value.
 * The constructor works out once which parameters feed route and header templates, which one is
 * the cancellation token and which single remaining one is the body. CreateRequest merges client
 * arguments with the call's arguments to interpolate route and headers, and serializes the body as
 * JSON. HandleResponse converts the content into the method's return type, and GetReturnValue
 * blocks on that task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.ServiceModel.Web;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using log4net;
using LorviRix.Base;
using LorviRix.Base.Extensions;
using LorviRix.Interfaces;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    internal class RestMethodTranslator : IRestMethodTranslator
    {
        protected static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly MethodInfo _method;
        private readonly Dictionary<string, InterpolableString> _headers;
        private readonly InterpolableString _routeFmt;
        private readonly ParameterInfo _contentParam;
        private readonly ParameterInfo _cancellationParam;
        private readonly HttpMethod _httpMethod;
        private readonly Dictionary<string, ParameterInfo> _paramMap;

        public RestMethodTranslator(MethodInfo method, string httpMethod, string routeTemplate, Dictionary<string, InterpolableString> headers)
        {
            Log.InfoFormat(
                "Building [{0}]:[{1}] {2}.{3}({4})",
                httpMethod,
                routeTemplate,
                method.DeclaringType.GetFriendlyName(),
                method.Name,
                method.GetParameters().Select(x => x.ParameterType.GetFriendlyName()).ToStringWithSeparator()
            );

            _method = method;
            _headers = headers;

            var methodParams = method.GetParameters();

            // Only the first CancellationToken parameter is recognised.
            _cancellationParam = methodParams.FirstOrDefault(p => p.ParameterType == typeof(CancellationToken));
            // With no route template, the method name becomes the route.
            _routeFmt = new InterpolableString(routeTemplate ?? method.Name);
            _paramMap = methodParams.ToDictionary(p => p.Name);
            // Template argument names are cut at the first dot, so "user.Id" counts as parameter
            // user. Names matching no parameter, such as values supplied only by client arguments,
            // are dropped.
            var referencedParams = Base.Extensions.EnumerableOfTExtensions.ToHashSet(
                _headers.Values.SelectMany(x => x.ArgumentNames).Concat(_routeFmt.ArgumentNames)
                        .Select(n => n.Split('.')[0])
                        .Where(_paramMap.ContainsKey));
            if (_cancellationParam != null)
                referencedParams.Add(_cancellationParam.Name);
            // The body is the one parameter that is neither referenced nor the token. If none
            // remain it is null; two or more make SingleOrDefault throw InvalidOperationException.
            // E.g. Update(id, user) with route "users/{id}" sends user as the body.
            _contentParam = methodParams.SingleOrDefault(p => !referencedParams.Contains(p.Name));

            _httpMethod = new HttpMethod(httpMethod);
        }

        public HttpRequestMessage CreateRequest(Uri baseUri, object[] arguments, JToken clientArgs, IJsonSerializer serializer)
        {
            // Values are taken by parameter position, so arguments must follow the method's
            // parameter order. The merged object feeds both route and header interpolation, and
            // Merge decides which side wins on a clash.
            var args = clientArgs.Merge(
                JObject.FromObject(
                    _paramMap.Values.ToDictionary(
                        p => p.Name,
                        p => arguments[p.Position]
                    )
                )
            );
            var request = new HttpRequestMessage
            (
                _httpMethod,
                new Uri(baseUri, _routeFmt.Interpolate(args))
            );
            Log.DebugFormat("Sending {0} Request to {1}", _httpMethod, request.RequestUri);

            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            // Headers go on the request headers, whose Add throws for content headers such as
            // Content-Type.
            foreach (var header in _headers)
            {
                request.Headers.Add(header.Key, header.Value.Interpolate(args));
            }

            if (_contentParam != null)
            {
                // The body is serialized to a string first so it can be logged before being sent
                // as UTF-8 application/json.
                using (var writer = new StringWriter())
                {
                    serializer.Serialize(writer, arguments[_contentParam.Position]);
                    string content = writer.ToString();
                    Log.DebugFormat("Request Content: {0}", content);
                    request.Content = new StringContent(content, Encoding.UTF8, "application/json");
                }
            }
            return request;
        }

        public async Task<object> HandleResponse(HttpResponseMessage response, IJsonSerializer serializer)
        {
            object obj = null;
            // The type is chosen before reading; byte[] and HttpContent skip deserialization
            // entirely.
            var type = GetResponseType(_method.ReturnType);

            if (type == typeof(byte[]))
            {
                var bytes = await response.Content.ReadAsByteArrayAsync();
                return bytes;
            }
            if (type == typeof(HttpContent))
            {
                obj = response.Content;
                // The caller becomes owner of the returned content, since disposing the response
                // no longer reaches it.
                response.Content = null; //Don't dispose
                return obj;
            }

            using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                if (type != typeof(void))
                {
                    obj = serializer.Deserialize(reader, type);
                }

                // Whatever the deserializer left unread, or the whole body for a void method, is
                // only counted and logged, never treated as an error.
                var extraContent = reader.ReadToEnd();
                if (extraContent.Length > 0)
                {
                    Log.WarnFormat("An extra {0} characters were found in the response.", extraContent.Length);
                }
            }
            return obj;
        }

        public virtual object GetReturnValue(Task<object> task)
        {
            // Blocks the calling thread until the task finishes and rethrows its exception
            // directly rather than wrapped in AggregateException.
            return task.GetAwaiter().GetResult();
        }

        public CancellationToken GetCancellationToken(object[] args)
        {
            // With no token parameter, calls cannot be cancelled through this translator.
            return _cancellationParam == null ? CancellationToken.None : (CancellationToken) args[_cancellationParam.Position];
        }

        protected virtual internal Type GetResponseType(Type returnType)
        {
            // Gives the method's declared return type; being virtual, a derived translator can
            // supply another.
            return _method.ReturnType;
        }
    }
}
