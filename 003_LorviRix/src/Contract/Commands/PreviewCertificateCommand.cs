using LorviRix.Contract.Commands.Interfaces;

namespace LorviRix.Contract.Commands
{
    /// <summary>
    /// Gets a preview of another host's certificate
    /// </summary>
    public class PreviewCertificateCommand : ICommand
    {
        /// <summary>
        /// Gets or sets the certificate from the remote host.
        /// </summary>
        /// <value>The certificate.</value>
        public string CertificatePkcs { get; set; }
    }
}
