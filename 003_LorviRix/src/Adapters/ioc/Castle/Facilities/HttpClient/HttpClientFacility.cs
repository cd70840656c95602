/*
 * Castle facility that wires up HTTP client support. It first adds the duck-typing, context and
 * typed-factory facilities it relies on. It then registers transient HttpClient and duck-typed
 * IHttpClient components, a typed IHttpClientFactory, an IWebRequestFactory backed by WebRequest,
 * and a certificate validation contributor. On Mono it also registers a transient handler chain in
 * which MonoHttpClientCertificateValidator wraps a WebRequestHandler.
 */
using System;
using System.Net;
using System.Net.Http;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Registration;
using LorviRix.Adapters.ioc.Castle.Extensions;
using LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping;
using LorviRix.Installers;

namespace LorviRix.Adapters.ioc.Castle.Facilities.HttpClient
{
    public class HttpClientFacility : AbstractFacility
    {
        protected override void Init()
        {
            Kernel.AddMissingFacility<DuckTypeFacility>();
            Kernel.AddMissingFacility<ContextFacility>();
            Kernel.AddMissingFacility<TypedFactoryFacility>();

            // Mono.Runtime resolves only when running on Mono, so this branch is skipped on other
            // runtimes.
            if (Type.GetType("Mono.Runtime") != null)
            {
                Kernel.Register(
                    Component.For<WebRequestHandler>().LifestyleTransient(),
                    Component.For<HttpMessageHandler, ICertificateValidationContributor>()
                        .ImplementedBy<MonoHttpClientCertificateValidator>()
                        .LifestyleTransient()
                        .DependsOn(Dependency.OnComponent<HttpMessageHandler, WebRequestHandler>())
                );
            }
            // Each time the contributor is created, it registers itself with WebRequest as the
            // creator for the cert-validator-https prefix. WebRequest.Create on such a URI then
            // calls its Create method, which ties the request to a validator.
            Kernel.Register(
                Component.For<System.Net.Http.HttpClient>().LifestyleTransient(),
                Component.For<IHttpClient>().AsDuck(true).LifestyleTransient(),
                Component.For<IHttpClientFactory>().AsFactory(),
                Component.For<IWebRequestFactory>().StaticallyImplementedBy(typeof(WebRequest)),
                Component.For<ICertificateValidationContributor>()
                    .ImplementedBy<HttpWebRequestCertificateValidator>()
                    .OnCreate(c => WebRequest.RegisterPrefix(CertificateValidator.Scheme, (IWebRequestCreate) c))
            );
        }
    }
}
