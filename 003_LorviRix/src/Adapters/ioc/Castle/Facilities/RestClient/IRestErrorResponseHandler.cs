using System.Net.Http;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    /// <summary>
    /// Returns nothing, so a failed response can only be signalled by throwing.
    /// </summary>
    public interface IRestErrorResponseHandler
    {
        void EnsureSuccessful(HttpResponseMessage response);
    }
}
