/*
 * Error handler that turns any non-success response into a System.Web HttpException carrying the
 * numeric status code.
 */
using System.Net.Http;
using System.Web;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    public class HttpExceptionRestErrorResponseHandler : IRestErrorResponseHandler
    {
        public void EnsureSuccessful(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                // Reads the body synchronously by blocking on the async read. A null Content gives
                // a null string.
                var content =
                    response.Content?.ReadAsStringAsync()
                        .GetAwaiter()
                        .GetResult();

                var statusCode = (int)response.StatusCode;

                // An empty or missing body falls back to status and reason, for example "404 Not
                // Found". Otherwise the raw body text becomes the exception message.
                throw new HttpException(
                    statusCode,
                    string.IsNullOrEmpty(content)
                        ? string.Format("{0} {1}", statusCode, response.ReasonPhrase)
                        : content);
            }
        }
    }
}
