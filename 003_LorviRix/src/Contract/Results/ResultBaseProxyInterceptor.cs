using System.ServiceModel;
using LorviRix.Contract.Results.Interfaces;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Interceptor for error handling and other common functionality which also can provide the endpoint used to access the service
    /// </summary>
    public class ResultBaseProxyInterceptor : ResultBaseInterceptor, IHaveEndpointAddress
    {
        /// <summary> The Endpoint used to communicate with the proxied service </summary>
        public EndpointAddress EndpointAddress { get; set; }
    }
}
