/*
 * Checks passcodes against hashed credentials cached in memory from the agent settings. The cache
 * starts empty and is replaced wholesale only after a failed check, so the first check always
 * loads it, and later registrations are picked up on the next miss.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obrotro.AppLayering.Agent.Service.Interfaces;
using LorviRix.Security.Interfaces;
using LorviRix.Lifecycle;

namespace Obrotro.AppLayering.Agent.Service.Services
{
    public class CachedAuthenticationService : IAuthenticationService
    {
        private readonly IAgentSettingsService _agentSettingsService;
        /// <summary>
        /// Volatile reference swap lets readers see either the old or the new dictionary, never a
        /// partly built one.
        /// </summary>
        private volatile IDictionary<Guid, string> _credentials;

        private readonly IPasscodeFactory _passcodeFactory;

        public CachedAuthenticationService(IAgentSettingsService agentSettingsService, IPasscodeFactory passcodeFactory)
        {
            _agentSettingsService = agentSettingsService;
            _passcodeFactory = passcodeFactory;
            _credentials = new Dictionary<Guid, string>();
        }

        private void RefreshCache()
        {
            _credentials = _agentSettingsService.GetAllCredentials()
                .ToDictionary(pair => pair.Key, pair => pair.Value);
        }

        public bool VerifyPasscode(Guid userGuid, string password)
        {
            try
            {
                using (var passcode = _passcodeFactory.ScopeResultOf(x => x.Create(password)))
                {
                    if (VerifyPasscode(userGuid, passcode.Value))
                        return true;

                    // try refreshing before failing (other potential error conditions as well, don't assume we were just invalid.
                    RefreshCache();
                    // Second try after reload; an ELM registered since the last refresh fails the
                    // first lookup and passes here, while a wrong password costs a registry read
                    // each time.
                    return VerifyPasscode(userGuid, passcode.Value);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool VerifyPasscode(Guid userGuid, IPasscode passcode)
        {
            try
            {
                string stored;
                // An unknown GUID fails without touching the passcode.
                if (!_credentials.TryGetValue(userGuid, out stored))
                    return false;

                return passcode.VerifyPasscode(stored);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
