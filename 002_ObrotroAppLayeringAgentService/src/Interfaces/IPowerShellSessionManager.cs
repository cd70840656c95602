namespace Obrotro.AppLayering.Agent.Service.Interfaces
{
    using System;
    using System.Collections.Generic;

    using Obrotro.AppLayering.Agent.Contract.Results;
    using Obrotro.AppLayering.Agent.Service.Services;

    /// <summary>
    /// Interface defining the PowerShell Session Management Service
    /// </summary>
    public interface IPowerShellSessionManager : IAgentServiceMarker
    {
        /// <summary>
        /// Create a session and return its id
        /// </summary>
        /// <param name="sessionUsername">User who's context the powershell session will be launched in</param>
        /// <param name="sessionPassword">Password for the Username</param>
        /// <param name="idleTimeToLive">Time span a session is allowed to remain idle (no commands)</param>
        /// <param name="lockPerSession">true to lock to a single session or false for multiple sessions</param>
        /// <returns>session id</returns>
        string CreateSession(
            string sessionUsername,
            string sessionPassword,
            TimeSpan? idleTimeToLive,
            bool lockPerSession);

        /// <summary>
        /// Get a session of the PowerShell Session Manager service
        /// </summary>
        /// <param name="id">Id of the session to get</param>
        /// <returns>Session object</returns>
        PowerShellSession GetSession(string id);

        /// <summary>
        /// Destroy a session of the PowerShell Session Manager service
        /// </summary>
        /// <param name="id">Id of the session</param>
        void DestroySession(string id);

        /// <summary>
        /// Get information about all active sessions
        /// </summary>
        /// <returns>list of active sessions</returns>
        List<PowerShellSessionInfo> GetAllSessions();
    }
}
