/*
 * Default error handler that relies on HttpResponseMessage.EnsureSuccessStatusCode, which throws
 * HttpRequestException for any status outside 200-299.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    [ExcludeFromCodeCoverage]
    internal class DefaultRestErrorResponseHandler : IRestErrorResponseHandler
    {
        public void EnsureSuccessful(HttpResponseMessage response)
        {
            response.EnsureSuccessStatusCode();
        }
    }
}
