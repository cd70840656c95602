/*
 * Registers the upload components with a Castle Windsor container: an adapter as the
 * IWebRequestCreate used to build requests, HttpUploader as IHttpUploader, and
 * IHttpUploaderFactory as a typed factory that the container implements.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using log4net;
using System.Net;
using System.Reflection;
using LorviRix.Comm.http.Interfaces;

namespace LorviRix.Comm.http.Installers
{
    public class HttpUploaderInstaller : IWindsorInstaller
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            Log.Info("Installing HttpUploaderInstaller");
            container.Register(
                Component.For<IWebRequestCreate>().ImplementedBy<WebRequestFactoryAdapter>()
            );
            // Transient lifestyle gives each resolution its own uploader, with its own request
            // list and progress state.
            container.Register(
                Component.For<IHttpUploader>().ImplementedBy<HttpUploader>().LifestyleTransient(),
                Component.For(typeof (IHttpUploaderFactory)).AsFactory()
            );
        }
    }
}
