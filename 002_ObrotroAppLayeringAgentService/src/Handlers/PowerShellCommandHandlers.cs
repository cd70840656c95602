using System;
using LorviRix.Handlers.Commands.Interfaces;
using Obrotro.AppLayering.Agent.Contract.Commands;
using Obrotro.AppLayering.Agent.Contract.Results;
using Obrotro.AppLayering.Agent.Service.Interfaces;

namespace Obrotro.AppLayering.Agent.Service.Handlers
{
    public class CreatePowerShellSessionCommandHandler : ICommandHandler<CreatePowerShellSessionCommand, CreatePowerShellSessionResult>
    {
        private readonly IPowerShellSessionManager _sessionManager;

        public CreatePowerShellSessionCommandHandler(IPowerShellSessionManager sessionManager)
        {
            _sessionManager = sessionManager;
        }

        public CreatePowerShellSessionResult Handle(CreatePowerShellSessionCommand command)
        {
            var idleTimeToLive = command.IdleTimeToLiveMinutes.HasValue ? TimeSpan.FromMinutes(command.IdleTimeToLiveMinutes.Value) : (TimeSpan?)null;
            return new CreatePowerShellSessionResult
            {
                SessionId = _sessionManager.CreateSession(command.SessionUsername, command.SessionPassword, idleTimeToLive, command.LockPerSession)
            };
        }
    }

    public class InvokePowerShellScriptCommandHandler : ICommandHandler<InvokePowerShellScriptCommand, InvokePowerShellScriptResult>
    {
        private readonly IPowerShellSessionManager _sessionManager;

        public InvokePowerShellScriptCommandHandler(IPowerShellSessionManager sessionManager)
        {
            _sessionManager = sessionManager;
        }

        public InvokePowerShellScriptResult Handle(InvokePowerShellScriptCommand command)
        {
            return new InvokePowerShellScriptResult
            {
                Result = _sessionManager.GetSession(command.SessionId).Invoke(command.Script, command.ResultObjectDepth)
            };
        }
    }

    public class DestroyPowerShellSessionCommandHandler : ICommandHandler<DestroyPowerShellSessionCommand, DestroyPowerShellSessionResult>
    {
        private readonly IPowerShellSessionManager _sessionManager;

        public DestroyPowerShellSessionCommandHandler(IPowerShellSessionManager sessionManager)
        {
            _sessionManager = sessionManager;
        }

        public DestroyPowerShellSessionResult Handle(DestroyPowerShellSessionCommand command)
        {
            _sessionManager.DestroySession(command.SessionId);
            return new DestroyPowerShellSessionResult();
        }
    }

    public class GetPowerShellSessionsCommandHandler : ICommandHandler<GetPowerShellSessionsCommand, GetPowerShellSessionsResult>
    {
        private readonly IPowerShellSessionManager _sessionManager;

        public GetPowerShellSessionsCommandHandler(IPowerShellSessionManager sessionManager)
        {
            _sessionManager = sessionManager;
        }

        public GetPowerShellSessionsResult Handle(GetPowerShellSessionsCommand command)
        {
            return new GetPowerShellSessionsResult { Sessions = _sessionManager.GetAllSessions().ToArray() };
        }
    }
}
