/*
 * Registers the remoting infrastructure into a Windsor container. It adds a singleton RemotingHost
 * that is given the hosted-service map and wrapped by StartRemotingHostInterceptor, a singleton
 * host context, and open-generic gateway and gateway-factory components. It then registers each
 * IRemotingHandler from the handler assemblies and each RemotingCommand and RemotingResult
 * subclass from the contract assemblies. The interceptor later enumerates these command and result
 * registrations with ResolveAll to build gateway factories.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using log4net;
using LorviRix.Comm.Remoting.Interfaces;

namespace LorviRix.Comm.Remoting
{
    public class RemotingHostInstaller : IWindsorInstaller
    {
        private readonly List<Assembly> _contractAssemblies;
        private static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);
        private readonly List<Assembly> _handlerAssemblies;
        private readonly IDictionary<Type, Type> _hostedServices;

        /// <summary>
        /// The lists and the map are stored by reference, not copied, and are read only when
        /// Install runs.
        /// </summary>
        public RemotingHostInstaller(List<Assembly> contractAssemblies, List<Assembly> handlerAssemblies,
            IDictionary<Type, Type> hostedServices)
        {
            _contractAssemblies = contractAssemblies;
            _handlerAssemblies = handlerAssemblies;
            _hostedServices = hostedServices;
        }

        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            Log.Info("Installing RemotingHost");
            // DependsOn supplies the map to the RemotingHost constructor parameter named
            // hostedServices, so that parameter name must match.
            container.Register(
                /* RemotingHost */
                Component.For<IRemotingHost>().ImplementedBy<RemotingHost>().DependsOn(new { hostedServices = _hostedServices })
                    .LifeStyle
                    .Singleton.Interceptors(typeof(StartRemotingHostInterceptor)),
                Component.For<IRemotingHostContext>().ImplementedBy<RemotingHostAppConfigContext>().LifeStyle.Singleton,
                /* Gateways */
                Component.For(typeof(IRemotingGatewayFactory<,>)).ImplementedBy(typeof(RemotingGatewayFactory<,>))
                    .LifeStyle.Transient,
                Component.For(typeof(IRemotingGateway<,>)).ImplementedBy(typeof(RemotingGateway<,>)).LifeStyle.Transient
            );

            foreach (var handlerAssembly in _handlerAssemblies)
            {
                // Each handler class is exposed under the interfaces it implements, so it is
                // resolved by interface rather than by concrete type.
                container.Register(Classes.FromAssembly(handlerAssembly)
                    .BasedOn(typeof(IRemotingHandler))
                    .LifestyleTransient()
                    .WithService.FromInterface());
                Log.DebugFormat("Installing handler Assembly {0}", handlerAssembly.FullName);
            }

            foreach (var contractAssembly in _contractAssemblies)
            {
                // Base() registers each class under RemotingCommand or RemotingResult itself,
                // which lets ResolveAll on the base type return one instance of every contract
                // class.
                container.Register(Classes.FromAssembly(contractAssembly)
                        .BasedOn(typeof(RemotingCommand))
                        .LifestyleTransient()
                        .WithService
                        .Base(),
                    Classes.FromAssembly(contractAssembly)
                        .BasedOn(typeof(RemotingResult))
                        .LifestyleTransient()
                        .WithService
                        .Base()
                );

                Log.DebugFormat("Installing contract Assembly {0}", contractAssembly.FullName);
            }

            container.Register(Component.For<StartRemotingHostInterceptor>());
        }
    }
}
