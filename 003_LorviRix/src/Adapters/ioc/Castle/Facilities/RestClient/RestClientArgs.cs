/*
 * Argument objects for REST clients. A base class carries a certificate validator, and two
 * subclasses each build an Authorization header value, one Basic and one Bearer.
 */
using LorviRix.Adapters.ioc.Castle.Facilities.HttpClient;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    public class BasicAuthArgs : RestClientArgs, IBasicAuthArgs
    {
        /// <summary>
        /// With this constructor the credential field stays null, so AuthValue is just "Basic "
        /// with nothing after it.
        /// </summary>
        public BasicAuthArgs() { }

        public BasicAuthArgs(string username, string password)
        {
            // Credentials are "username:password" encoded as UTF-8 and then Base64. For example,
            // "a" and "b" give "YTpi".
            var byteValue = System.Text.Encoding.UTF8.GetBytes(username + ":" + password);
            _base64Creds = System.Convert.ToBase64String(byteValue);
        }

        private readonly string _base64Creds;

        public string AuthValue => "Basic " + _base64Creds;
    }

    public class BearerTokenArgs : RestClientArgs, IBearerTokenArgs
    {
        public BearerTokenArgs() { }

        public BearerTokenArgs(string bearerToken)
        {
            _bearerToken = bearerToken;
        }

        private readonly string _bearerToken;

        public string AuthValue => "Bearer " + _bearerToken;
    }

    public class RestClientArgs : IRestClientArgs
    {
        /// <summary>
        /// Newtonsoft.Json skips this property when serializing the arguments.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore] public ICertificateValidator CertificateValidator { get; set; }
    }
}
