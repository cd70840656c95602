using System.Linq;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;

namespace LorviRix.Services.CertificateManagement
{
    /// <summary>
    /// The port and certificate store services, each made through its typed factory, and the
    /// certificate service.
    /// </summary>
    public class CertificateServicesInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            if (!container.Kernel.GetFacilities().OfType<TypedFactoryFacility>().Any())
            {
                container.AddFacility<TypedFactoryFacility>();
            }

            container.Register(
                Component.For<IPortServiceFactory>().AsFactory(),
                Component.For<IPortService>().ImplementedBy<WindowsPortService>().LifeStyle.Transient,
                Component.For<ICertStoreFactory>().AsFactory(),
                Component.For<ICertStore>().ImplementedBy<CertStore>().LifeStyle.Transient,
                Component.For<ICertificateService>().ImplementedBy<CertificateService>());
        }
    }
}
