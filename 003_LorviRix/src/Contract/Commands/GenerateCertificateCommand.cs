using LorviRix.Contract.Commands.Interfaces;

namespace LorviRix.Contract.Commands
{
    /// <summary>
    /// A command telling the service to generate a certificate for its hostname
    /// </summary>
    public class GenerateCertificateCommand : ICommand
    {
        //Has no needed properties - command presence is all that is needed
    }
}
