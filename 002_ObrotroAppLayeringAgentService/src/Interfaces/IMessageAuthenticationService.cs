/*
 * Declares authentication of a command passed as a plain object.
 */
namespace Obrotro.AppLayering.Agent.Service.Interfaces
{
    public interface IMessageAuthenticationService
    {
        void Authenticate(object command);
    }
}
