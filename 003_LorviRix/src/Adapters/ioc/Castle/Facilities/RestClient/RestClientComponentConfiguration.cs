/*
 * Fluent configuration for a component registered as a REST client, applied to the wrapped Castle
 * registration. Each With method adds a dynamic dependency that runs when the client is resolved,
 * not when it is registered. Each returns this so calls can chain.
 */
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.Handlers;
using Castle.MicroKernel.Registration;
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    [ExcludeFromCodeCoverage]
    public class RestClientComponentConfiguration<T> : IRestClientComponentConfiguration where T : class
    {
        private readonly ComponentRegistration<T> _registration;

        public RestClientComponentConfiguration(ComponentRegistration<T> registration)
        {
            _registration = registration;
        }

        public IRestClientComponentConfiguration WithErrorHandler<TErrorHandler>()
            where TErrorHandler : IRestErrorResponseHandler
        {
            // On every resolution of the client, the chosen handler is resolved and passed as a
            // typed argument. The delegate returned alongside it releases the handler with the
            // client.
            _registration.DependsOn(ResolveErrorHandler<TErrorHandler>);

            return this;
        }

        public IRestClientComponentConfiguration WithSerializerSettings(JsonSerializerSettings settings)
        {
            // The fixed settings object is wrapped in a factory that ignores the kernel, so the
            // same instance is supplied on every resolution.
            return WithSerializerSettings(_ => settings);
        }

        public IRestClientComponentConfiguration WithSerializerSettings(
            Func<IKernel, JsonSerializerSettings> settingsFactory)
        {
            // The factory runs on each resolution and receives the kernel, so settings can be
            // built from other registered components.
            _registration.DependsOn(
                (k, a) => { a.AddTyped(settingsFactory(k)); });

            return this;
        }

        private static ComponentReleasingDelegate ResolveErrorHandler<TErrorHandler>(
            IKernel kernel,
            Arguments arguments)
            where TErrorHandler : IRestErrorResponseHandler
        {
            // TErrorHandler must be registered as IRestErrorResponseHandler under its default
            // component name, or this resolution fails.
            var handler = kernel.Resolve<IRestErrorResponseHandler>(ComponentName.DefaultNameFor(typeof(TErrorHandler)));

            arguments.AddTyped(handler);

            return k => k.ReleaseComponent(handler);
        }
    }
}
