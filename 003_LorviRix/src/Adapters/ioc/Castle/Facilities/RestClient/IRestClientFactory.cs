using LorviRix.Lifecycle;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    /// <summary>
    /// Creates a client of type T for a base URI; the argument type is fixed per factory.
    /// </summary>
    public interface IRestClientFactory<TArgs> : IRelease where TArgs : IRestClientArgs
    {
        T Create<T>(System.Uri baseUri, TArgs args) where T : IRestClient<TArgs>;
    }
}
