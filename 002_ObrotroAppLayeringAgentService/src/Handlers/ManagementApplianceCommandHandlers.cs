using System;
using System.Linq;
using LorviRix.Contract.Commands.Interfaces;
using LorviRix.Handlers.Commands.Interfaces;
using Obrotro.AppLayering.Agent.Contract.Commands;
using Obrotro.AppLayering.Agent.Contract.Results;
using Obrotro.AppLayering.Agent.Service.Interfaces;

namespace Obrotro.AppLayering.Agent.Service.Handlers
{
    /// <summary>
    /// Registers the agent with the ELM at the command's address ("host" or "host:port", 443 by
    /// default) with the command's account. An ELM that was registered there with ignoreCertErrors
    /// keeps it.
    /// </summary>
    public class RegisterManagementApplianceCommandHandler : ICommandHandler<RegisterManagementApplianceCommand, RegisterManagementApplianceResult>
    {
        private readonly IElmRegistrationService _elmRegistrationService;
        private readonly IAgentSettingsService _agentSettingsService;

        public RegisterManagementApplianceCommandHandler(IElmRegistrationService elmRegistrationService, IAgentSettingsService agentSettingsService)
        {
            _elmRegistrationService = elmRegistrationService;
            _agentSettingsService = agentSettingsService;
        }

        public RegisterManagementApplianceResult Handle(RegisterManagementApplianceCommand command)
        {
            var address = command.Address.Split(':');
            var port = address.Length > 1 ? int.Parse(address[1]) : 443;
            var ignoreCertErrors = _agentSettingsService.GetRegisteredELMs()
                .Any(e => e.Value.IgnoreCertErrors && e.Value.Address == address[0] && e.Value.Port == port);
            _elmRegistrationService.RegisterWithElm(address[0], port, true, command.Username, command.Password, ignoreCertErrors, command.Comment);
            return new RegisterManagementApplianceResult();
        }
    }

    /// <summary>
    /// Forgets the ELMs registered at the command's address.
    /// </summary>
    public class UnregisterManagementApplianceCommandHandler : ICommandHandler<UnregisterManagementApplianceCommand, UnregisterManagementApplianceResult>
    {
        private readonly IAgentSettingsService _agentSettingsService;

        public UnregisterManagementApplianceCommandHandler(IAgentSettingsService agentSettingsService)
        {
            _agentSettingsService = agentSettingsService;
        }

        public UnregisterManagementApplianceResult Handle(UnregisterManagementApplianceCommand command)
        {
            _agentSettingsService.RemoveMa(command.Address);
            return new UnregisterManagementApplianceResult();
        }
    }

    /// <summary>
    /// Records the calling ELM's address, flags a credential update when it asks for one, and
    /// starts updating the ELMs.
    /// </summary>
    public class UpdateMAInfoCommandHandler : ICommandHandler<UpdateMAInfoCommand, UpdateMAInfoResult>
    {
        private readonly IAgentSettingsService _agentSettingsService;
        private readonly IElmRegistrationService _elmRegistrationService;

        public UpdateMAInfoCommandHandler(IAgentSettingsService agentSettingsService, IElmRegistrationService elmRegistrationService)
        {
            _agentSettingsService = agentSettingsService;
            _elmRegistrationService = elmRegistrationService;
        }

        public UpdateMAInfoResult Handle(UpdateMAInfoCommand command)
        {
            using (var info = _agentSettingsService.CreateELMInfo(Guid.Parse(((IAuthenticatedCommandBase)command).Username)))
            {
                info.Address = command.Address;
                if (command.RequestCredentialUpdate)
                    info.PasscodeRequested = true;
            }
            _elmRegistrationService.BeginUpdateElms(null);
            return new UpdateMAInfoResult { AgentID = _agentSettingsService.AgentID };
        }
    }
}
