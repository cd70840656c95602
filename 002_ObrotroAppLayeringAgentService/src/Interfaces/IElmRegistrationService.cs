/*
 * Declares registering this agent with an ELM host, starting updates of ELMs with a comment,
 * keeping credentials per user Guid, and Start and Stop of the service.
 */
namespace Obrotro.AppLayering.Agent.Service.Interfaces
{
    using System;

    public interface IElmRegistrationService : IAgentServiceMarker
    {
        void RegisterWithElm(
            string hostName,
            int port,
            bool useSSL,
            string userName,
            string password,
            bool ignoreCertErrors,
            string comment);

        void BeginUpdateElms(string comment);

        void CreateUpdateCredentials(Guid userGuid, string password);

        void DeleteCredentials(Guid userGuid);

        void Start();

        void Stop();
    }
}
