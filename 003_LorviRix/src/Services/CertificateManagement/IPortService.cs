using System.Security.Cryptography.X509Certificates;

namespace LorviRix.Services.CertificateManagement
{
    /// <summary>
    /// Binds and unbinds certificates to local ports for HTTPS; appId identifies the application
    /// that owns the binding.
    /// </summary>
    public interface IPortService
    {
        /// <summary>
        /// Turns the on SSL for the specified port using the specified certificate
        /// </summary>
        /// <param name="port">Port.</param>
        /// <param name="certificate">Certificate.</param>
        /// <param name="appId">App Id</param>
        void TurnOnSslForPort(int port, X509Certificate2 certificate, string appId);
        /// <summary>
        /// Turns off SSL for specified port.
        /// </summary>
        /// <param name="port">Port.</param>
        void TurnOffSslForPort(int port);
        /// <summary>
        /// Enables the specified port for https using the specified certificate.
        /// </summary>
        void EnablePortForHttps(int port, X509Certificate2 certificate, string appId);
        /// <summary>
        /// Determines whether port has cert
        /// </summary>
        bool PortHasCert(int port);
        /// <summary>
        /// Disables the port for https.
        /// </summary>
        /// <param name="port">The port.</param>
        /// <exception cref="System.ComponentModel.Win32Exception">Occurs when the http.sys command fails.</exception>
        void DisablePortForHttps(int port);
    }
}
