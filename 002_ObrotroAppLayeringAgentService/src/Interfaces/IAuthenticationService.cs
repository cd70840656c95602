/*
 * Declares a yes/no password check for a user identified by Guid.
 */
namespace Obrotro.AppLayering.Agent.Service.Interfaces
{
    using System;

    public interface IAuthenticationService
    {
        bool VerifyPasscode(Guid userGuid, string password);
    }
}
