namespace Obrotro.AppLayering.Agent.Service.Interfaces
{
    /// <summary>
    /// Marks the agent's services that ServicesInstaller registers as singletons.
    /// </summary>
    public interface IAgentServiceMarker
    {
    }
}
