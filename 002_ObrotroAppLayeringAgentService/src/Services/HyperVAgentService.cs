using LorviRix.Contract.Commands;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Interfaces;
using Obrotro.AppLayering.Agent.Contract.Commands;
using Obrotro.AppLayering.Agent.Contract.Interfaces;
using Obrotro.AppLayering.Agent.Contract.Results;

namespace Obrotro.AppLayering.Agent.Service.Services
{
    /// <summary>
    /// The SOAP service: each operation hands its command to the handler helper.
    /// </summary>
    public class HyperVAgentService : IHyperVAgentService
    {
        private readonly IHandlerHelper _handlerHelper;

        public HyperVAgentService(IHandlerHelper handlerHelper)
        {
            _handlerHelper = handlerHelper;
        }

        public GetVersionResult GetVersion(GetVersionCommand command) => _handlerHelper.ProcessCommand<GetVersionCommand, GetVersionResult>(command);
        public UpdateMAInfoResult UpdateMAInfo(UpdateMAInfoCommand command) => _handlerHelper.ProcessCommand<UpdateMAInfoCommand, UpdateMAInfoResult>(command);
        public UpgradeAgentResult UpgradeAgent(UpgradeAgentCommand command) => _handlerHelper.ProcessCommand<UpgradeAgentCommand, UpgradeAgentResult>(command);
        public GatherDiagnosticsResult GatherDiagnostics(GatherDiagnosticsCommand command) => _handlerHelper.ProcessCommand<GatherDiagnosticsCommand, GatherDiagnosticsResult>(command);
        public RegisterManagementApplianceResult RegisterManagementAppliance(RegisterManagementApplianceCommand command) => _handlerHelper.ProcessCommand<RegisterManagementApplianceCommand, RegisterManagementApplianceResult>(command);
        public UnregisterManagementApplianceResult UnregisterManagementAppliance(UnregisterManagementApplianceCommand command) => _handlerHelper.ProcessCommand<UnregisterManagementApplianceCommand, UnregisterManagementApplianceResult>(command);
        public GetAgentIdResult GetAgentId(GetAgentIdCommand command) => _handlerHelper.ProcessCommand<GetAgentIdCommand, GetAgentIdResult>(command);

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The JSON service: each operation hands its command to the handler helper.
    /// </summary>
    public class AgentService : IAgentService
    {
        private readonly IHandlerHelper _handlerHelper;

        public AgentService(IHandlerHelper handlerHelper)
        {
            _handlerHelper = handlerHelper;
        }

        public GetVersionResult GetVersion(GetVersionCommand command) => _handlerHelper.ProcessCommand<GetVersionCommand, GetVersionResult>(command);
        public CreatePowerShellSessionResult CreatePowerShellSession(CreatePowerShellSessionCommand command) => _handlerHelper.ProcessCommand<CreatePowerShellSessionCommand, CreatePowerShellSessionResult>(command);
        public InvokePowerShellScriptResult InvokePowerShellScript(InvokePowerShellScriptCommand command) => _handlerHelper.ProcessCommand<InvokePowerShellScriptCommand, InvokePowerShellScriptResult>(command);
        public DestroyPowerShellSessionResult DestroyPowerShellSession(DestroyPowerShellSessionCommand command) => _handlerHelper.ProcessCommand<DestroyPowerShellSessionCommand, DestroyPowerShellSessionResult>(command);
        public GetPowerShellSessionsResult GetPowerShellSessions(GetPowerShellSessionsCommand command) => _handlerHelper.ProcessCommand<GetPowerShellSessionsCommand, GetPowerShellSessionsResult>(command);
        public GatherDiagnosticsResult GatherDiagnostics(GatherDiagnosticsCommand command) => _handlerHelper.ProcessCommand<GatherDiagnosticsCommand, GatherDiagnosticsResult>(command);
    }
}
