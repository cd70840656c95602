/*
 * Gets or sets the server certificate validation callback.
 */
using System.Net.Security;

namespace LorviRix.Interfaces
{
    public interface IServicePointManager
    {
        RemoteCertificateValidationCallback ServerCertificateValidationCallback { get; set; }
    }
}
