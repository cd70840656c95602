/*
 * Exposes Json.NET through container interfaces by forwarding them to the static members of
 * JsonConvert and JsonSerializer.
 */
using Castle.Windsor;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Newtonsoft.Json;
using LorviRix.Adapters.ioc.Castle.Extensions;
using LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping;
using LorviRix.Interfaces;

namespace LorviRix.Installers
{
	public class JsonInstaller : IWindsorInstaller
	{
		public void Install(IWindsorContainer container, IConfigurationStore store)
		{
			// Make sure DuckType facility is there.
			container.Kernel.AddMissingFacility<DuckTypeFacility>();

			// The DuckType facility must already be present here, because ResultAsDuckInterceptor
			// and AsDuck rely on it. IJsonSerializer is registered with AsDuck(false) rather than
			// with an implementing class.
			container.Register(
				Component
					.For<IJsonConvert>()
					.StaticallyImplementedBy(typeof(JsonConvert)),
				Component.For<IJsonSerializerFactory>()
					.Interceptors<ResultAsDuckInterceptor>()
					.StaticallyImplementedBy(typeof(Newtonsoft.Json.JsonSerializer)),
				Component.For<IJsonSerializer>()
					.AsDuck(false));
		}
	}
}
