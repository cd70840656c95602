/*
 * Base Windsor installer for hook assemblies. Install logs the concrete installer's full type
 * name, then passes the container and store to the subclass's InstallHooks, which does the
 * registration.
 */
using System.Linq;
using Castle.Core.Internal;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using LorviRix.Services;

namespace LorviRix.Hooks
{
    public abstract class AbstractHookInstaller : IWindsorInstaller
    {
        protected static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            Log.InfoFormat("Installing Hooks from '{0}'", GetType().FullName);
            InstallHooks(container, store);
        }

        protected abstract void InstallHooks(IWindsorContainer container, IConfigurationStore store);
    }
}
