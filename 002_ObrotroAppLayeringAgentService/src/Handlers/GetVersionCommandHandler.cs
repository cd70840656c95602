using LorviRix.Base;
using LorviRix.Handlers.Commands.Interfaces;
using Obrotro.AppLayering.Agent.Contract.Commands;
using Obrotro.AppLayering.Agent.Contract.Results;

namespace Obrotro.AppLayering.Agent.Service.Handlers
{
    /// <summary>
    /// The agent's version.
    /// </summary>
    public class GetVersionCommandHandler : ICommandHandler<GetVersionCommand, GetVersionResult>
    {
        public GetVersionResult Handle(GetVersionCommand command)
        {
            return new GetVersionResult { Version = PelbenorAssemblyVersion.Get().ToString() };
        }
    }
}
