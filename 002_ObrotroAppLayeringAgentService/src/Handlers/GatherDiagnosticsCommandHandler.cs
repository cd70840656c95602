using LorviRix.Contract.Commands;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Commands.Interfaces;
using LorviRix.Interfaces;
using Obrotro.AppLayering.Agent.Service.Interfaces;

namespace Obrotro.AppLayering.Agent.Service.Handlers
{
    /// <summary>
    /// Gathers the diagnostics that the configuration names into an archive and uploads it to the
    /// command's URL with its token.
    /// </summary>
    public class GatherDiagnosticsCommandHandler : ICommandHandler<GatherDiagnosticsCommand, GatherDiagnosticsResult>
    {
        private readonly IAgentGatherDiagnosticsService _gatherDiagnosticsService;
        private readonly IAgentSettingsService _agentSettingsService;

        public GatherDiagnosticsCommandHandler(IAgentGatherDiagnosticsService gatherDiagnosticsService, IAgentSettingsService agentSettingsService)
        {
            _gatherDiagnosticsService = gatherDiagnosticsService;
            _agentSettingsService = agentSettingsService;
        }

        public GatherDiagnosticsResult Handle(GatherDiagnosticsCommand command)
        {
            return new GatherDiagnosticsResult
            {
                FileLocation = _gatherDiagnosticsService.GatherAndUpload(command.Token, command.UrlToUpload, command.IncludeCoreFiles, _agentSettingsService.HostAddress, null)
            };
        }
    }
}
