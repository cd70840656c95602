using LorviRix.Handlers.Commands.Interfaces;
using Obrotro.AppLayering.Agent.Contract.Commands;
using Obrotro.AppLayering.Agent.Contract.Results;
using Obrotro.AppLayering.Agent.Service.Interfaces;

namespace Obrotro.AppLayering.Agent.Service.Handlers
{
    /// <summary>
    /// The agent's id from its settings.
    /// </summary>
    public class GetAgentIdCommandHandler : ICommandHandler<GetAgentIdCommand, GetAgentIdResult>
    {
        private readonly IAgentSettingsService _agentSettingsService;

        public GetAgentIdCommandHandler(IAgentSettingsService agentSettingsService)
        {
            _agentSettingsService = agentSettingsService;
        }

        public GetAgentIdResult Handle(GetAgentIdCommand command)
        {
            return new GetAgentIdResult { AgentID = _agentSettingsService.AgentID };
        }
    }
}
