using System;
using System.Net;

namespace LorviRix.Services
{
    /// <summary>
    /// Both methods throw instead of returning null when nothing suitable is found, so callers must
    /// catch the exception.
    /// </summary>
    public interface ILocalNetwork
    {
        /// <summary>
        /// find IP4 address of first NIC that is up.
        /// </summary>
        /// <returns>IPAddress.</returns>
        /// <exception cref="System.Exception">Can not get IP address.</exception>
        IPAddress GetLocalIpAddress();
        /// <summary>
        /// Gets the local host NIC NAME.
        /// </summary>
        /// <exception cref="Exception">No host found.</exception>
        string GetLocalHostName();
    }
}
