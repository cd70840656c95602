/*
 * Registers the WCF support pieces in a Windsor container: the four fault and stream-error
 * interceptors, the consumer and producer stream components, a typed factory for those streams,
 * and the streaming service. The typed factory facility is added first because AsFactory needs it
 * to build the IWcfStreamFactory proxy.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using LorviRix.Adapters.ioc.Castle.Extensions;
using LorviRix.Wcf.Interceptors;
using LorviRix.Wcf.Internal.Interfaces;
using LorviRix.Wcf.Internal.Streams;
using LorviRix.Wcf.Services;
using LorviRix.Wcf.Services.Interfaces;

namespace LorviRix.Wcf
{
    public class CoreWcfInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.Kernel.AddMissingFacility<TypedFactoryFacility>();
            container.Register(
                Component.For<IncomingFaultExceptionInterceptor>(),
                Component.For<IncomingStreamErrorInterceptor>(),
                Component.For<OutgoingFaultExceptionInterceptor>(),
                Component.For<OutgoingStreamErrorInterceptor>(),
                
                Component.For<ConsumerStream>()
                    .Named(nameof(IWcfStreamFactory.GetConsumerStream).Substring(3))
                    .LifestyleTransient(),
                Component.For<ProducerStream>()
                    .Named(nameof(IWcfStreamFactory.GetProducerStream).Substring(3))
                    .LifestyleTransient(),
                Component.For<IWcfStreamFactory>()
                    .AsFactory(),
                
                Component.For<IStreamingService>().ImplementedBy<StreamingService>());
        }
    }
}
