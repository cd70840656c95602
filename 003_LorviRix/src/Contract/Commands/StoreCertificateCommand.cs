using LorviRix.Contract.Commands.Interfaces;

namespace LorviRix.Contract.Commands
{
    /// <summary>
    /// A command to store the certificate the host should have trusted
    /// </summary>
    public class StoreCertificateCommand : ICommand
    {
        /// <summary>
        /// Gets or sets the fingerprint algorithm.
        /// </summary>
        /// <value>The fingerprint algorithm.</value>
        public string FingerprintAlgorithm { get; set; }
                    
        /// <summary>
        /// Gets or sets the fingerprint.
        /// </summary>
        /// <value>The fingerprint.</value>
        public byte[] Fingerprint { get; set; }
    }
}
