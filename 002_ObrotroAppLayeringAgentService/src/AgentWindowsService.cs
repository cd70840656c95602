using System.ServiceProcess;
using Castle.Windsor;
using log4net;
using Obrotro.AppLayering.Agent.Contract;
using Obrotro.AppLayering.Agent.Service.Interfaces;

namespace Obrotro.AppLayering.Agent.Service
{
    /// <summary>
    /// The agent as a Windows service. Its WCF hosts open when WcfServicesInstaller registers the
    /// services in the container; stopping disposes the container, which closes them. The ELM
    /// updates run between start and stop.
    /// </summary>
    public class AgentWindowsService : ServiceBase
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IWindsorContainer _container;
        private readonly IElmRegistrationService _elmRegistrationService;

        public AgentWindowsService(IWindsorContainer container, IElmRegistrationService elmRegistrationService)
        {
            _container = container;
            _elmRegistrationService = elmRegistrationService;
            ServiceName = Constants.WindowsServiceName;
        }

        public void ManualStart()
        {
            _elmRegistrationService.Start();
            Log.Info("Agent service started.");
        }

        public void ManualStop()
        {
            Log.Info("Agent service stopping.");
            _elmRegistrationService.Stop();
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
