// Replacement for Castle's WCF integration facility (not served by any registry here): only the
// members the agent and its client call, written from those callers. A component registered
// AsWcfService is hosted by a ServiceHost on its endpoint, with one instance resolved from the
// container per call; a component registered AsWcfClient resolves to a ChannelFactory channel.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Registration;

namespace Castle.Facilities.WcfIntegration
{
    /// <summary> Hosts the components registered AsWcfService while the container lives. </summary>
    public class WcfFacility : AbstractFacility
    {
        internal const string ServiceModelKey = "wcf.serviceModel";

        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();

        protected override void Init()
        {
            Kernel.ComponentRegistered += OnComponentRegistered;
        }

        private void OnComponentRegistered(string key, IHandler handler)
        {
            var model = handler.ComponentModel.ExtendedProperties[ServiceModelKey] as DefaultServiceModel;
            if (model == null)
                return;

            var service = handler.ComponentModel.Services.First();
            var host = new ServiceHost(handler.ComponentModel.Implementation);
            host.Description.Endpoints.Add(model.Endpoint.Endpoint);
            host.Description.Behaviors.Add(new KernelInstanceBehavior(Kernel, service));
            host.Open();
            _hosts.Add(host);
        }

        protected override void Dispose()
        {
            foreach (var host in _hosts)
            {
                try
                {
                    host.Close();
                }
                catch (CommunicationException)
                {
                    host.Abort();
                }
            }
            _hosts.Clear();
            base.Dispose();
        }

        /// <summary> Makes every endpoint take its instances from the kernel and release them after the call. </summary>
        private class KernelInstanceBehavior : IServiceBehavior, IInstanceProvider
        {
            private readonly IKernel _kernel;
            private readonly Type _service;

            public KernelInstanceBehavior(IKernel kernel, Type service)
            {
                _kernel = kernel;
                _service = service;
            }

            public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
            {
                foreach (var dispatcher in serviceHostBase.ChannelDispatchers.OfType<ChannelDispatcher>())
                    foreach (var endpoint in dispatcher.Endpoints)
                        endpoint.DispatchRuntime.InstanceProvider = this;
            }

            public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
            {
            }

            public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
            {
            }

            public object GetInstance(InstanceContext instanceContext) => _kernel.Resolve(_service);

            public object GetInstance(InstanceContext instanceContext, Message message) => GetInstance(instanceContext);

            public void ReleaseInstance(InstanceContext instanceContext, object instance) => _kernel.ReleaseComponent(instance);
        }
    }

    /// <summary> An endpoint: contract, binding and address. </summary>
    public class ServiceEndpointModel
    {
        internal ServiceEndpointModel(ServiceEndpoint endpoint)
        {
            Endpoint = endpoint;
        }

        internal ServiceEndpoint Endpoint { get; }
    }

    public static class WcfEndpoint
    {
        public static ServiceEndpointModel FromEndpoint(ServiceEndpoint endpoint) => new ServiceEndpointModel(endpoint);
    }

    public interface IWcfServiceModel
    {
    }

    public interface IWcfClientModel
    {
    }

    /// <summary> How a component is hosted as a service. </summary>
    public class DefaultServiceModel : IWcfServiceModel
    {
        public DefaultServiceModel(ServiceEndpointModel endpoint)
        {
            Endpoint = endpoint;
        }

        internal ServiceEndpointModel Endpoint { get; }
    }

    /// <summary> How a component is reached as a client. </summary>
    public class DefaultClientModel : IWcfClientModel
    {
        public DefaultClientModel(ServiceEndpointModel endpoint)
        {
            Endpoint = endpoint;
        }

        internal ServiceEndpointModel Endpoint { get; }

        /// <summary> The channels are used synchronously only, which is all this replacement offers. </summary>
        public DefaultClientModel WithoutAsyncCapability() => this;
    }

    public static class WcfRegistrationExtensions
    {
        public static ComponentRegistration<T> AsWcfService<T>(this ComponentRegistration<T> registration, IWcfServiceModel model) where T : class
        {
            return registration.ExtendedProperties(Property.ForKey(WcfFacility.ServiceModelKey).Eq(model));
        }

        public static ComponentRegistration<T> AsWcfClient<T>(this ComponentRegistration<T> registration, IWcfClientModel model) where T : class
        {
            var endpoint = ((DefaultClientModel)model).Endpoint.Endpoint;
            return registration.UsingFactoryMethod(() => new ChannelFactory<T>(endpoint.Binding, endpoint.Address).CreateChannel());
        }
    }

    /// <summary> The channel behind a client proxy. </summary>
    public static class WcfContextChannel
    {
        public static IContextChannel For(object proxy) => (IContextChannel)proxy;
    }

    /// <summary> A call begun with WcfAsync.BeginWcfCall. </summary>
    public interface IWcfAsyncCall<out TResult> : IAsyncResult
    {
        TResult End();
    }

    public static class WcfAsync
    {
        /// <summary> Runs the call on the thread pool; End waits for it and returns its result. </summary>
        public static IWcfAsyncCall<TResult> BeginWcfCall<TProxy, TResult>(TProxy proxy, Func<TProxy, TResult> call)
        {
            return new WcfAsyncCall<TResult>(System.Threading.Tasks.Task.Run(() => call(proxy)));
        }

        private class WcfAsyncCall<TResult> : IWcfAsyncCall<TResult>
        {
            private readonly System.Threading.Tasks.Task<TResult> _task;

            public WcfAsyncCall(System.Threading.Tasks.Task<TResult> task)
            {
                _task = task;
            }

            public TResult End() => _task.GetAwaiter().GetResult();
            public bool IsCompleted => _task.IsCompleted;
            public System.Threading.WaitHandle AsyncWaitHandle => ((IAsyncResult)_task).AsyncWaitHandle;
            public object AsyncState => null;
            public bool CompletedSynchronously => false;
        }
    }
}
