/*
 * Registers components as WCF services or clients on an endpoint built from the service contract,
 * a binding and a URL, and adds the fault interceptors for each side. Contracts that implement
 * ISupportWcfStreamError also get the matching stream-error interceptor.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Castle.Facilities.WcfIntegration;
using Castle.MicroKernel.Registration;
using LorviRix.Wcf.Contracts;
using LorviRix.Wcf.Interceptors;

namespace LorviRix.Adapters.ioc.Castle.Extensions
{
	public static class WcfRegistrationExtensions
	{
		public static ComponentRegistration<TService> AsWcfService<TService>(this ComponentRegistration<TService> registration, Binding binding, string url) where TService : class
		{
			// The service side uses the outgoing interceptors, and the client side below uses the
			// incoming ones.
			registration.AsWcfService(new DefaultServiceModel(GetWcfEndpoint<TService>(binding, url))).Interceptors<OutgoingFaultExceptionInterceptor>();
			if (typeof(ISupportWcfStreamError).IsAssignableFrom(typeof(TService)))
				registration.Interceptors<OutgoingStreamErrorInterceptor>();
			return registration;
		}

		public static ComponentRegistration<TService> AsWcfClient<TService>(this ComponentRegistration<TService> registration, Binding binding, string url) where TService : class
		{
			var clientModel = new DefaultClientModel(GetWcfEndpoint<TService>(binding, url));
			// Mono is detected by the presence of its Mono.Runtime type. On Mono the client proxy
			// is built without async capability.
			if (Type.GetType("Mono.Runtime") != null)
				clientModel.WithoutAsyncCapability();
			registration.AsWcfClient(clientModel).Interceptors<IncomingFaultExceptionInterceptor>();
			if (typeof(ISupportWcfStreamError).IsAssignableFrom(typeof(TService)))
				registration.Interceptors<IncomingStreamErrorInterceptor>();
			return registration;
		}

		/// <summary>
		/// TService must be a WCF service contract or GetContract throws, and url must be an
		/// absolute URI for EndpointAddress to accept it.
		/// </summary>
		private static ServiceEndpointModel GetWcfEndpoint<TService>(Binding binding, string url) where TService : class => 
			WcfEndpoint.FromEndpoint(new ServiceEndpoint(ContractDescription.GetContract(typeof(TService)), binding, new EndpointAddress(url)));
	}
}
