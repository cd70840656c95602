using System.ServiceProcess;
using Castle.Windsor;
using log4net;
using Obrotro.AppLayering.Agent.Contract;

namespace Obrotro.AppLayering.Agent.Service
{
    /// <summary>
    /// The agent as a Windows service. Its WCF hosts open when WcfServicesInstaller registers the
    /// services in the container; stopping disposes the container, which closes them.
    /// </summary>
    public class AgentWindowsService : ServiceBase
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IWindsorContainer _container;

        public AgentWindowsService(IWindsorContainer container)
        {
            _container = container;
            ServiceName = Constants.WindowsServiceName;
        }

        public void ManualStart()
        {
            Log.Info("Agent service started.");
        }

        public void ManualStop()
        {
            Log.Info("Agent service stopping.");
            _container.Dispose();
        }

        protected override void OnStart(string[] args)
        {
            ManualStart();
        }

        protected override void OnStop()
        {
            ManualStop();
        }
    }
}
