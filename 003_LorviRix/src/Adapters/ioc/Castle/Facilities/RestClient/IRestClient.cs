using System;
using LorviRix.Lifecycle;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    /// <summary>
    /// Marks an interface whose methods the rest client facility turns into HTTP requests.
    /// </summary>
    public interface IRestClient
    {
    }

    /// <summary>
    /// A rest client created with arguments of type TArgs.
    /// </summary>
    public interface IRestClient<TArgs> : IRestClient where TArgs : IRestClientArgs
    {
    }

    /// <summary>
    /// Creates a client of type T for a base URI, without client arguments.
    /// </summary>
    public interface IRestClientFactory : IRelease
    {
        T Create<T>(Uri baseUri) where T : IRestClient;
    }

    /// <summary>
    /// A translator for methods that return Task&lt;T&gt;.
    /// </summary>
    interface IAsyncRestMethodTranslator<T> : IRestMethodTranslator
    {
    }

    /// <summary>
    /// Arguments that authenticate with a Basic header.
    /// </summary>
    public interface IBasicAuthArgs : IAuthArgs
    {
    }

    /// <summary>
    /// Arguments that authenticate with a Bearer token.
    /// </summary>
    public interface IBearerTokenArgs : IAuthArgs
    {
    }
}
