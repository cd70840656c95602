/*
 * Declares a factory that builds an ELM web client from an address, a username, a password and an
 * HTTPS flag, and also extends IRelease.
 */
namespace Obrotro.AppLayering.Agent.Service.Interfaces
{
    using System;

    using LorviRix.Lifecycle;

    public interface IElmWebClientServiceFactory : IRelease
    {
        /// <summary>
        /// Being marked obsolete makes direct calls raise a build warning that points callers to
        /// the holder type.
        /// </summary>
        [Obsolete("DO NOT USE THIS DIRECTLY. Use the ELMWebClientServiceHolder instead or risk leaking memory.")]
        IElmWebClientService Create(string elmAddress, string elmUsername, string elmPassword, bool usingHttps);
    }
}
