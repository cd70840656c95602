using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using LorviRix.Contract.Commands.Interfaces;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Exceptions;
using LorviRix.Resources;
using Obrotro.AppLayering.Agent.Service.Interfaces;

namespace Obrotro.AppLayering.Agent.Service.Services
{
    /// <summary>
    /// A command is let through when its Username is the Guid of a stored credential and its
    /// Passcode that credential's password; anything else is the AgentAuthenticationFailed error.
    /// </summary>
    public class MessageAuthenticationService : IMessageAuthenticationService
    {
        private readonly IAuthenticationService _authenticationService;

        public MessageAuthenticationService(IAuthenticationService authenticationService)
        {
            _authenticationService = authenticationService;
        }

        public void Authenticate(object command)
        {
            var authenticated = command as IAuthenticatedCommandBase;
            if (authenticated != null
                && Guid.TryParse(authenticated.Username, out var id)
                && _authenticationService.VerifyPasscode(id, authenticated.Passcode))
            {
                return;
            }

            var remote = OperationContext.Current?.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
            GlobalizedErrorException.Throw(ErrorMessageId.AgentAuthenticationFailed, new AgentAuthenticationCategory
            {
                HostName = remote?.Address ?? Environment.MachineName
            });
        }
    }
}
