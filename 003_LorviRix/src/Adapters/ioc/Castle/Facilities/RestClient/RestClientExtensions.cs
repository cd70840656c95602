/*
 * Registration extensions that turn a Castle component into a REST client by attaching the REST
 * proxy interceptor. They can also run a configuration callback.
 */
using System.Diagnostics.CodeAnalysis;
using Castle.MicroKernel.Registration;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    [ExcludeFromCodeCoverage]
    public static class RestClientExtensions
    {
        public static ComponentRegistration<T> AsRestClient<T>(
            this ComponentRegistration<T> component)
            where T : class
        {
            // Passing null skips configuration, but the interceptor is still attached.
            return component.AsRestClient(null);
        }

        public static ComponentRegistration<T> AsRestClient<T>(
            this ComponentRegistration<T> component,
            System.Action<IRestClientComponentConfiguration> configure)
            where T : class
        {
            component.Interceptors<RestProxyInterceptor>();

            // The callback runs at registration time and changes the same registration object that
            // is returned.
            configure?.Invoke(new RestClientComponentConfiguration<T>(component));

            return component;
        }
    }
}
