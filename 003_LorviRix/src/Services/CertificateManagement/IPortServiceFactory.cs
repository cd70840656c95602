/*
 * Factory contract that creates port services and also inherits IRelease.
 */
using LorviRix.Lifecycle;

namespace LorviRix.Services.CertificateManagement
{
    public interface IPortServiceFactory : IRelease
    {
        IPortService Create();
    }
}
