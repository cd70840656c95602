/*
 * Registers the diagnostics services with Windsor: file compression, shell running, file access,
 * settings and the gather service.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using LorviRix.ConfigurationSection;
using LorviRix.Interfaces;
using LorviRix.Services;
using LorviRix.Base;

namespace LorviRix.Installers
{
	public class AgentDiagnosticsServiceInstaller : IWindsorInstaller
	{
		public void Install(IWindsorContainer container, IConfigurationStore store)
		{

			// ShellRunService has no lifestyle set, so it takes Windsor's default, which is
			// singleton. DiagnosticSettings is built once by ReadSection rather than by its
			// constructor.
			container.Register(Component.For<IFileCompressionService>().ImplementedBy<FileCompressionService>().LifeStyle.Singleton,
					Component.For<IShellRunService>().ImplementedBy<ShellRunService>(),
					Component.For<IFileService>().ImplementedBy<FileService>().LifeStyle.Singleton,
					Component.For<IDiagnosticSettings>()
						.ImplementedBy<DiagnosticSettings>()
						.UsingFactoryMethod(() => DiagnosticSettings.ReadSection())
						.LifeStyle.Singleton
				 );

			// HttpFileServerPath is read once, at install time, and passed to the constructor
			// argument named path, with "Logs/exportlogs" given as the fallback argument.
			container.Register(Component.For<IAgentGatherDiagnosticsService>().ImplementedBy<AgentGatherDiagnosticsService>()
				.LifeStyle.Singleton.DependsOn(Dependency.OnValue("path", AppSettings.GetSetting("HttpFileServerPath", "Logs/exportlogs"))));
			
		}
	}
}
