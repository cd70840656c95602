using System;
using System.IO;
using System.Net;
using log4net;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Commands.Interfaces;
using LorviRix.Handlers.Exceptions;
using LorviRix.Interfaces;
using LorviRix.Resources;
using Obrotro.AppLayering.Agent.Contract.Commands;
using Obrotro.AppLayering.Agent.Contract.Results;

namespace Obrotro.AppLayering.Agent.Service.Handlers
{
    /// <summary>
    /// Downloads the upgrade package (with the command's account, when it gives one) and starts it;
    /// the package takes over from there. A download that fails is UpgradeDownloadFailed.
    /// </summary>
    public class UpgradeAgentCommandHandler : ICommandHandler<UpgradeAgentCommand, UpgradeAgentResult>
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IShellRunService _shellRunService;

        public UpgradeAgentCommandHandler(IShellRunService shellRunService)
        {
            _shellRunService = shellRunService;
        }

        public UpgradeAgentResult Handle(UpgradeAgentCommand command)
        {
            var folder = Path.Combine(Path.GetTempPath(), "agent-upgrade-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string package;
            try
            {
                var url = new Uri(command.UpgradePackageURL);
                package = Path.Combine(folder, Path.GetFileName(url.LocalPath));
                using (var client = new WebClient())
                {
                    if (!string.IsNullOrEmpty(command.Username))
                        client.Credentials = new NetworkCredential(command.Username, command.Password, command.Domain);
                    client.DownloadFile(url, package);
                }
            }
            catch (Exception e) when (e is WebException || e is UriFormatException || e is ArgumentException)
            {
                Log.ErrorFormat("Downloading the upgrade package from {0} failed: {1}", command.UpgradePackageURL, e);
                throw GlobalizedErrorException.Create(ErrorMessageId.UpgradeDownloadFailed, new OperationFailedCategory
                {
                    Operation = command.UpgradePackageURL,
                    Message = e.Message
                }, e);
            }

            Log.InfoFormat("Starting the upgrade package {0}", package);
            // A script package runs with the shell where there is no Windows to start it directly.
            var runner = Environment.OSVersion.Platform == PlatformID.Unix
                ? _shellRunService.Create("/bin/sh", "\"{0}\"", package)
                : _shellRunService.Create(package, string.Empty);
            runner.WithWorkingDirectory(folder).IgnoreOutput(true).WaitForExit(false).Run();
            return new UpgradeAgentResult();
        }
    }
}
