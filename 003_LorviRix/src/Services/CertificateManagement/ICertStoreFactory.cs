using System;
using System.Security.Cryptography.X509Certificates;
using LorviRix.Lifecycle;

namespace LorviRix.Services.CertificateManagement
{
    /// <summary>
    /// Stores it creates should be returned through the release on IRelease.
    /// </summary>
    public interface ICertStoreFactory : IRelease
    {
        /// <summary>
        /// Creates an ICertStore implementation using the specified parameters
        /// </summary>
        [Obsolete("Use CertStoreHolder.")]
        ICertStore Create(StoreLocation location, StoreName name, bool writeAccess);
    }
}
