/*
 * Castle facility that registers the REST client infrastructure: typed factories for translators
 * and clients, the translator implementations, a translator library, the proxy interceptor and two
 * error handlers. The typed factory and HTTP client facilities are added first when absent.
 */
using System.Collections.Concurrent;
using Castle.Core;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Registration;
using System.Reflection;
using LorviRix.Adapters.ioc.Castle.Extensions;
using LorviRix.Adapters.ioc.Castle.Facilities.HttpClient;
using LorviRix.Adapters.ioc.Castle.Facilities.UriResolution;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    public class RestClientFacility : AbstractFacility
    {
        protected override void Init()
        {
            // This has to happen before Register, because the AsFactory registrations below need
            // the typed factory facility present in the kernel.
            Kernel.AddMissingFacility<TypedFactoryFacility>();
            Kernel.AddMissingFacility<HttpClientFacility>();

            // The library is transient but receives the single ConcurrentDictionary created here,
            // so every library instance shares one method-to-translator dictionary. The open
            // generic IAsyncRestMethodTranslator<> is closed over the task's result type when
            // requested. The first error handler is marked IsDefault, so plain resolution of
            // IRestErrorResponseHandler returns it. The HttpException handler is reached by its
            // component name, which is what WithErrorHandler resolves.
            Kernel.Register(
                Component
                    .For<IRestMethodTranslatorFactory>()
                    .AsFactory()
                    .LifestyleTransient(),

                Component
                    .For<IRestMethodTranslator>()
                    .ImplementedBy<RestMethodTranslator>()
                    .LifestyleTransient(),
                
                Component
                    .For(typeof(IAsyncRestMethodTranslator<>))
                    .ImplementedBy(typeof(AsyncRestMethodTranslator<>))
                    .LifestyleTransient(),
                
                Component
                    .For<IRestMethodTranslatorLibrary>()
                    .ImplementedBy<RestMethodTranslatorLibrary>()
                    .LifestyleTransient()
                    .DependsOn(
                        Dependency.OnValue<ConcurrentDictionary<MethodInfo, IRestMethodTranslator>>(new ConcurrentDictionary<MethodInfo, IRestMethodTranslator>())),

                Component
                    .For<RestProxyInterceptor>()
                    .LifestyleTransient(),

                Component
                    .For(typeof(IRestClientFactory<>))
                    .AsFactory(),

                Component
                    .For<IRestErrorResponseHandler>()
                    .ImplementedBy<DefaultRestErrorResponseHandler>()
                    .IsDefault(),

                Component
                    .For<IRestErrorResponseHandler>()
                    .ImplementedBy<HttpExceptionRestErrorResponseHandler>(),

                Component
                    .For<IRestClientFactory>()
                    .AsFactory());
        }
    }
}
