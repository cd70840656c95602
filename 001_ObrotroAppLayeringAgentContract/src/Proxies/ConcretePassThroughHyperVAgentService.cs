/*
 * WCF client proxy: each method shown forwards its command unchanged to the Service member
 * inherited from ProxyBase and returns the result it gets. The constructor passes the endpoint
 * name and URL suffix to ProxyBase and sets the scheme to https.
 */
using System;
using System.ServiceModel;
using Obrotro.AppLayering.Agent.Contract.Commands;
using Obrotro.AppLayering.Agent.Contract.Interfaces;
using Obrotro.AppLayering.Agent.Contract.Results;
using LorviRix.Contract.Commands;
using LorviRix.Contract.Communication;
using LorviRix.Contract.Results;

namespace Obrotro.AppLayering.Agent.Contract.Proxies
{
    public class ConcretePassThroughHyperVAgentService : ProxyBase<IHyperVAgentService>, IHyperVAgentService
    {
        public ConcretePassThroughHyperVAgentService(string name, string urlSuffix)
            : base(name, urlSuffix)
        {
            // Assigned after the base constructor has run, so this https value replaces any scheme
            // the base set there.
            Scheme = Uri.UriSchemeHttps;
        }

        public GetVersionResult GetVersion(GetVersionCommand command)
        {
            // No validation or exception handling is done here, so faults raised by the service
            // reach the caller directly.
            return Service.GetVersion(command);
        }

        public UpdateMAInfoResult UpdateMAInfo(UpdateMAInfoCommand command)
        {
            return Service.UpdateMAInfo(command);
        }

        public RegisterManagementApplianceResult RegisterManagementAppliance(RegisterManagementApplianceCommand command)
        {
            return Service.RegisterManagementAppliance(command);
        }

        public UnregisterManagementApplianceResult UnregisterManagementAppliance(
            UnregisterManagementApplianceCommand command)
        {
            return Service.UnregisterManagementAppliance(command);
        }

        public GetAgentIdResult GetAgentId(GetAgentIdCommand command)
        {
            return Service.GetAgentId(command);
        }

        public UpgradeAgentResult UpgradeAgent(UpgradeAgentCommand command)
        {
            return Service.UpgradeAgent(command);
        }

        public GatherDiagnosticsResult GatherDiagnostics(GatherDiagnosticsCommand command)
        {
            return Service.GatherDiagnostics(command);
        }
    }
}
