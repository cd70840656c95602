using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using log4net;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Exceptions;
using LorviRix.Resources;
using LorviRix.Services;
using Obrotro.AppLayering.Agent.Contract.Results;
using Obrotro.AppLayering.Agent.Service.Interfaces;

namespace Obrotro.AppLayering.Agent.Service.Services
{
    /// <summary>
    /// The agent's PowerShell sessions. A session idle past its time to live is destroyed, by a
    /// periodic sweep and whenever sessions are looked up; an unknown or expired id is the
    /// InvalidSession error.
    /// </summary>
    public class PowerShellSessionManager : IPowerShellSessionManager, IDisposable
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly TimeSpan DefaultIdleTimeToLive = TimeSpan.FromMinutes(20);

        private readonly ConcurrentDictionary<string, PowerShellSession> _sessions = new ConcurrentDictionary<string, PowerShellSession>();
        private readonly ICoreHelperService _coreHelperService;
        private readonly ITimer _sweep;

        public PowerShellSessionManager(ICoreHelperService coreHelperService)
        {
            _coreHelperService = coreHelperService;
            _sweep = coreHelperService.InvokeOnInterval(DestroyExpiredSessions, TimeSpan.FromSeconds(30));
            _sweep.Start();
        }

        public string CreateSession(string sessionUsername, string sessionPassword, TimeSpan? idleTimeToLive, bool lockPerSession)
        {
            var session = new PowerShellSession(sessionUsername, idleTimeToLive ?? DefaultIdleTimeToLive, lockPerSession, _coreHelperService.UtcNow);
            _sessions[session.Id] = session;
            Log.InfoFormat("PowerShell session {0} created for {1}", session.Id, sessionUsername);
            return session.Id;
        }

        public PowerShellSession GetSession(string id)
        {
            DestroyExpiredSessions();
            if (id == null || !_sessions.TryGetValue(id, out var session))
                throw InvalidSession();
            session.LastUsed = _coreHelperService.UtcNow;
            return session;
        }

        public void DestroySession(string id)
        {
            DestroyExpiredSessions();
            if (id == null || !_sessions.TryRemove(id, out var session))
                throw InvalidSession();
            session.Dispose();
        }

        public List<PowerShellSessionInfo> GetAllSessions()
        {
            DestroyExpiredSessions();
            var now = _coreHelperService.UtcNow;
            return _sessions.Values.Select(s => new PowerShellSessionInfo
            {
                SessionId = s.Id,
                InitialIdleTimeToLiveSeconds = (long)s.IdleTimeToLive.TotalSeconds,
                RemainingTimeToLiveSeconds = (long)s.RemainingTimeToLive(now).TotalSeconds
            }).ToList();
        }

        public void Dispose()
        {
            _sweep.Stop();
            foreach (var id in _sessions.Keys.ToList())
                if (_sessions.TryRemove(id, out var session))
                    session.Dispose();
        }

        private void DestroyExpiredSessions()
        {
            var now = _coreHelperService.UtcNow;
            foreach (var session in _sessions.Values.Where(s => s.RemainingTimeToLive(now) <= TimeSpan.Zero).ToList())
            {
                if (_sessions.TryRemove(session.Id, out _))
                {
                    Log.InfoFormat("PowerShell session {0} expired", session.Id);
                    session.Dispose();
                }
            }
        }

        private static Exception InvalidSession()
        {
            var remote = OperationContext.Current?.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
            return GlobalizedErrorException.Create(ErrorMessageId.InvalidSession, new InvalidSessionCategory { UserHostAddress = remote?.Address });
        }
    }
}
