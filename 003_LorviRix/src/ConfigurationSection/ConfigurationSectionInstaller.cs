using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using LorviRix.Interfaces;
using LorviRix.Services;

namespace LorviRix.ConfigurationSection
{
    /// <summary>
    /// Responsible for Windsor Resolution For DiagnosticSettings config section
    /// </summary>
    public class ConfigurationSectionInstaller : IWindsorInstaller
    {
        /// <summary>
        /// Installs into the specified container.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="store">The store.</param>
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            // This registers the service only; the settings section itself is not registered in
            // the container.
            container.Register(
                Component.For<IDiagnosticFilesService>().ImplementedBy<DiagnosticFilesService>()
                );
        }
    }
}
