/*
 * Wires the Azure metadata client: a generated REST client, a factory, and a compute object that
 * the factory produces.
 */
using System.Diagnostics.CodeAnalysis;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using LorviRix.Adapters.ioc.Castle.Extensions;
using LorviRix.Adapters.ioc.Castle.Facilities.RestClient;
using LorviRix.Interfaces;
using LorviRix.Services.Azure;

namespace LorviRix.Installers
{
	[ExcludeFromCodeCoverage]
	public class AzureInstaller : IWindsorInstaller
	{
		/// <summary>
		/// AzureMetadataInstanceCompute has no lifestyle given, so Windsor makes it a singleton:
		/// the factory's Create runs on first resolve and that result is reused.
		/// </summary>
		public void Install(IWindsorContainer container, IConfigurationStore store)
		{
			// The facility is added only if it is absent, so several installers can require it
			// without registering it twice.
			container.Kernel.AddMissingFacility<RestClientFacility>();

			// Register Azure Metadata service
			container.Register(Component.For<IAzureMetadataService>().AsRestClient().LifestyleTransient(),
				Component.For<IAzureMetadataInstanceComputeFactory>().ImplementedBy<AzureMetadataInstanceComputeFactory>(),
				Component.For<AzureMetadataInstanceCompute>()
					.UsingFactoryMethod((IKernel kernel) => kernel.Resolve <IAzureMetadataInstanceComputeFactory>().Create()));
		}
	}
}
