/*
 * Declares a disposable ELM client that exposes the generated ClientApi. Connect takes a retry
 * count that defaults to one.
 */
namespace Obrotro.AppLayering.Agent.Service.Interfaces
{
    using System;

    using Obrotro.AppLayering.Agent.Service.MaApiReference;

    public interface IElmWebClientService : IDisposable
    {
        void Connect(int retryCount = 1);

        void Disconnect();

        ClientApi Api { get; }
    }
}
