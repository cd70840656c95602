using LorviRix.Lifecycle;

namespace LorviRix.Adapters.ioc.Castle.Facilities.HttpClient
{
    /// <summary>
    /// Hands out IHttpClient instances and also carries the IRelease contract.
    /// </summary>
    public interface IHttpClientFactory : IRelease
    {
        IHttpClient Create();
    }
}
