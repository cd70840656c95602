using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using log4net;
using LorviRix.Base;
using LorviRix.Lifecycle;
using LorviRix.Security.Interfaces;
using Obrotro.AppLayering.Agent.Contract.Interfaces;
using Obrotro.AppLayering.Agent.Service.Interfaces;
using Obrotro.AppLayering.Agent.Service.MaApiReference;

namespace Obrotro.AppLayering.Agent.Service.Services
{
    /// <summary>
    /// Registers the agent with ELMs and keeps the credentials they use to call it. An ELM's
    /// credential is keyed by the ELM's UniqueId; the ELM gets the passcode through its
    /// infrastructure entry for this agent.
    /// </summary>
    public class ElmRegistrationService : IElmRegistrationService
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IAgentSettingsService _settings;
        private readonly IElmWebClientServiceFactory _clientFactory;
        private readonly IPasscodeFactory _passcodeFactory;
        private readonly object _lock = new object();
        private Task _updates = Task.FromResult(0);
        private bool _started;

        public ElmRegistrationService(IAgentSettingsService settings, IElmWebClientServiceFactory clientFactory, IPasscodeFactory passcodeFactory)
        {
            _settings = settings;
            _clientFactory = clientFactory;
            _passcodeFactory = passcodeFactory;
        }

        public void RegisterWithElm(string hostName, int port, bool useSSL, string userName, string password, bool ignoreCertErrors, string comment)
        {
            using (var holder = new ElmWebClientServiceHolder(_clientFactory, $"{hostName}:{port}", userName, password, useSSL))
            {
                var client = holder.ClientService;
                client.Connect();
                try
                {
                    var details = client.Api.QueryManagementApplianceDetails();
                    details.Error?.Throw();
                    var elmId = Guid.Parse(details.UniqueId);
                    var known = _settings.GetELMInfo(elmId);
                    var isUpdate = known != null && !string.IsNullOrEmpty(known.Address);
                    known?.Dispose();

                    UpdateInfrastructure(client.Api, elmId, isUpdate, comment);

                    using (var info = _settings.CreateELMInfo(elmId))
                    {
                        info.Address = hostName;
                        info.Port = port;
                        info.UseSSL = useSSL;
                        info.IgnoreCertErrors = ignoreCertErrors;
                        info.UpdateInfrastuctureFailed = false;
                        info.RemoveRegistration = false;
                    }
                    Log.InfoFormat("Registered with ELM {0} ({1})", hostName, elmId);
                }
                finally
                {
                    client.Disconnect();
                }
            }
        }

        public void BeginUpdateElms(string comment)
        {
            lock (_lock)
            {
                if (!_started)
                {
                    Log.Info("The service is not running; ELMs are not updated.");
                    return;
                }
                _updates = _updates.ContinueWith(_ => UpdateElms(comment), TaskScheduler.Default);
            }
        }

        public void CreateUpdateCredentials(Guid userGuid, string password)
        {
            var generated = userGuid == Guid.Empty || string.IsNullOrEmpty(password);
            if (userGuid == Guid.Empty)
                userGuid = Guid.NewGuid();

            using (var passcode = _passcodeFactory.ScopeResultOf(x => string.IsNullOrEmpty(password) ? x.Create() : x.Create(password)))
            {
                _settings.CreateUpdateCredentials(userGuid, passcode.Value.Hashed);
                if (generated)
                    Console.WriteLine("Guid: {0} Password: {1}", userGuid, passcode.Value.PlainText);
            }
            Log.InfoFormat("Credentials stored for {0}", userGuid);
        }

        public void DeleteCredentials(Guid userGuid)
        {
            _settings.RemoveCredentials(userGuid);
        }

        public void Start()
        {
            lock (_lock)
                _started = true;
        }

        public void Stop()
        {
            Task updates;
            lock (_lock)
            {
                _started = false;
                updates = _updates;
            }
            updates.Wait();
        }

        private void UpdateElms(string comment)
        {
            foreach (var elm in _settings.GetRegisteredELMs())
            {
                using (var info = elm.Value)
                {
                    if (info.RemoveRegistration)
                    {
                        _settings.RemoveCredentials(elm.Key);
                        continue;
                    }

                    try
                    {
                        using (var holder = new ElmWebClientServiceHolder(_clientFactory, $"{info.Address}:{info.Port}", string.Empty, string.Empty, info.UseSSL))
                        {
                            UpdateInfrastructure(holder.ClientService.Api, elm.Key, true, comment);
                        }
                        info.UpdateInfrastuctureFailed = false;
                        info.PasscodeRequested = false;
                    }
                    catch (Exception e)
                    {
                        Log.ErrorFormat("Updating the infrastructure on ELM {0} failed: {1}", info.Address, e);
                        info.UpdateInfrastuctureFailed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sends this agent's entry with a new passcode; the credential is stored when the ELM
        /// says it saved the passcode.
        /// </summary>
        private void UpdateInfrastructure(Api api, Guid elmId, bool isUpdate, string comment)
        {
            using (var passcode = _passcodeFactory.ScopeResultOf(x => x.Create()))
            {
                var settings = new RalreliaAgentInfrastructureSettings
                {
                    HostUniqueId = _settings.AgentID.ToString(),
                    HostName = _settings.HostAddress,
                    Server = _settings.HostAddress,
                    AgentRevision = PelbenorAssemblyVersion.GetString(),
                    Port = _settings.ListeningPort,
                    Passcode = passcode.Value.PlainText
                };
                var result = isUpdate
                    ? api.UpdateInfrastructure(new UpdateInfrastructureCommand { Settings = settings, Comment = comment })
                    : api.CreateInfrastructure(new CreateInfrastructureCommand { Settings = settings, Comment = comment });
                result.Error?.Throw();
                if (result.SaveNewPasscode)
                    _settings.CreateUpdateCredentials(elmId, passcode.Value.Hashed);
            }
        }
    }
}
