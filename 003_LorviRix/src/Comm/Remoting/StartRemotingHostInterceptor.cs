/*
 * Wraps the RemotingHost proxy. Just before the first call to its Start method, it resolves and
 * initializes a gateway factory for every pairing of a registered RemotingCommand with a
 * registered RemotingResult. Commands and results come from the container's ResolveAll. A failure
 * for one pair is logged and skipped, so Start still proceeds when some or all pairings fail.
 */
using System;
using System.Collections.Generic;
using Castle.DynamicProxy;
using Castle.MicroKernel;
using Castle.MicroKernel.Handlers;
using Castle.MicroKernel.Resolvers;
using Castle.Windsor;
using log4net;
using System.Reflection;
using LorviRix.Adapters.ioc;
using LorviRix.Comm.Remoting.Interfaces;

namespace LorviRix.Comm.Remoting
{
    public class StartRemotingHostInterceptor : IInterceptor
    {
        private readonly IWindsorContainer _container;
        /// <summary>
        /// Set after the first Start-triggered initialization, so later Start calls go straight to
        /// the target.
        /// </summary>
        private bool _initializedGatewaysDone;
        private static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        private static readonly Type RemotingGatewayFactoryInterface = typeof(IRemotingGatewayFactory<,>);

        public StartRemotingHostInterceptor(IWindsorContainer container)
        {
            _container = container;
        }

        public void Intercept(IInvocation invocation)
        {
            // The match is by method name only, so any method named Start triggers it; other
            // methods pass through unchanged.
            if (!_initializedGatewaysDone && "Start" == invocation.Method.Name)
            {
                InitializeRemotingGatewayFactoriesUsingKernel(_container.Kernel);
                _initializedGatewaysDone = true;
            }
            // Proceed runs on every call and comes after initialization, so the host starts with
            // its gateway factories ready.
            invocation.Proceed();
        }

        private static void InitializeRemotingGatewayFactoriesUsingKernel(IKernel kernel)
        {
            InitializeRemotingGatewayFactories(kernel.ResolveAll<RemotingCommand>(), kernel.ResolveAll<RemotingResult>());
        }

        private static void InitializeRemotingGatewayFactories(IEnumerable<RemotingCommand> remotingCommands,
            IEnumerable<RemotingResult> remotingResults)
        {
            // Each command is tried with each result, so 3 commands and 2 results mean 6 factory
            // resolutions.
            foreach (var remotingCommand in remotingCommands)
            {
                foreach (var remotingResult in remotingResults)
                {
                    try
                    {
                        // ReSharper disable once PossibleNullReferenceException
                        var remotingGatewayFactory =
                            (IRemotingGatewayFactory)DI.Resolve(RemotingGatewayFactoryInterface.MakeGenericType(
                                remotingCommand.GetType(),
                                remotingResult.GetType()));
                        remotingGatewayFactory.Initialize();
                        Log.InfoFormat("Registered and initialized gateway factory for {0}->{1}",
                            remotingCommand.GetType().Name, remotingResult.GetType().Name);
                    }
                    catch (HandlerException exception)
                    {
                        // HandlerException and DependencyResolverException mean the pair has no
                        // usable factory; they are logged at debug level and the loop moves on to
                        // the next pair.
                        Log.DebugFormat("No gateway factory found for {0}->{1}, {2}", remotingCommand.GetType().Name,
                            remotingResult.GetType().Name, exception);
                    }
                    catch (DependencyResolverException)
                    {
                        Log.DebugFormat("Unresolved gateway factory for {0}->{1}", remotingCommand.GetType().Name,
                            remotingResult.GetType().Name);
                    }
                    catch (Exception ex)
                    {
                        // Any other exception is logged as a warning, with the inner exception
                        // appended on its own line when there is one, and the remaining pairs are
                        // still processed.
                        Log.WarnFormat("Error creating or initializing gateway factory for {0}->{1}\nError:{2}{3}",
                            remotingCommand.GetType().Name, remotingResult.GetType().Name, ex,
                            ex.InnerException == null ? string.Empty : "\n\tInner: " + ex.InnerException);
                    }
                }
            }
        }
    }
}
