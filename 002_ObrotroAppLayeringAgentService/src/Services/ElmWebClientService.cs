using System;
using log4net;
using Obrotro.AppLayering.Agent.Service.Interfaces;
using Obrotro.AppLayering.Agent.Service.MaApiReference;

namespace Obrotro.AppLayering.Agent.Service.Services
{
    /// <summary>
    /// A client of one ELM's SOAP API: Connect logs in and keeps the token for later calls,
    /// Disconnect logs out.
    /// </summary>
    public class ElmWebClientService : IElmWebClientService
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly string _elmUsername;
        private readonly string _elmPassword;

        public ElmWebClientService(string elmAddress, string elmUsername, string elmPassword, bool usingHttps)
        {
            _elmUsername = elmUsername;
            _elmPassword = elmPassword;
            Api = new ClientApi { Url = $"{(usingHttps ? "https" : "http")}://{elmAddress}/api.asmx" };
        }

        public ClientApi Api { get; }

        public void Connect(int retryCount = 1)
        {
            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    var result = Api.Login(new LoginCommand { LoginName = _elmUsername, Password = _elmPassword });
                    result.Error?.Throw();
                    Api.Token = result.Token;
                    return;
                }
                catch (Exception e) when (attempt < retryCount)
                {
                    Log.WarnFormat("Login to {0} failed, attempt {1} of {2}: {3}", Api.Url, attempt, retryCount, e.Message);
                }
            }
        }

        public void Disconnect()
        {
            if (Api.Token == null)
                return;
            Api.Logout();
            Api.Token = null;
        }

        public void Dispose()
        {
            Api.Dispose();
        }
    }
}
