/*
 * Extends the management appliance info with a hashed passcode and a passcode-requested flag, and
 * is disposable.
 */
using System;
using LorviRix.Interfaces;

namespace Obrotro.AppLayering.Agent.Contract.Interfaces
{
    public interface IAgentElmInfo : IMAInfo, IDisposable
    {
        string HashedPasscode { get; set; }
        bool PasscodeRequested { get; set; }
    }
}
