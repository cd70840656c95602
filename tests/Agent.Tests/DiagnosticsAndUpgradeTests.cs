using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading;
using LorviRix.Contract.Commands;
using LorviRix.Contract.Commands.Interfaces;
using LorviRix.Contract.Results;
using Obrotro.AppLayering.Agent.Contract.Commands;
using Obrotro.AppLayering.Agent.Contract.Interfaces;
using Xunit;

namespace Agent.Tests
{
    /// <summary> GatherDiagnostics and UpgradeAgent against a started agent. </summary>
    public class DiagnosticsAndUpgradeTests
    {
        public DiagnosticsAndUpgradeTests()
        {
            Agent.Init();
        }

        [Fact]
        public void GatherDiagnosticsUploadsTheLogAndTheCommandOutput()
        {
            var (elm, elmPort) = Agent.StartElm();
            WithAgent(agent =>
            {
                var result = agent.GatherDiagnostics(Authenticated(new GatherDiagnosticsCommand { UrlToUpload = $"http://127.0.0.1:{elmPort + 1}/upload", Token = "elm-token" }));

                Assert.Null(result.Error);
                var upload = elm.StandardOutput.ReadLine();
                Assert.Contains("(token elm-token)", upload);
                var archive = upload.Substring("Upload: ".Length, upload.IndexOf(" (token", StringComparison.Ordinal) - "Upload: ".Length);
                Assert.EndsWith(Path.GetFileName(archive), result.FileLocation);
                using (var zip = ZipFile.OpenRead(archive))
                {
                    Assert.Contains(zip.Entries, e => e.Name == "uname.txt" && e.Length > 0);
                    Assert.Contains(zip.Entries, e => e.Name == Path.GetFileName(Agent.LogFile));
                }

                var refused = agent.GatherDiagnostics(Authenticated(new GatherDiagnosticsCommand { UrlToUpload = $"http://127.0.0.1:{elmPort + 1}/elsewhere", Token = "elm-token" }));
                Assert.Contains("500", ((LocalizedError)refused.Error).Message);
            });
            Agent.Stop(elm);
        }

        [Fact]
        public void UpgradeAgentDownloadsThePackageAndStartsIt()
        {
            var marker = Path.Combine(Path.GetTempPath(), "upgraded-" + Guid.NewGuid().ToString("N"));
            var port = Agent.FreePort();
            var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            server.BeginGetContext(ar =>
            {
                var context = server.EndGetContext(ar);
                var script = Encoding.ASCII.GetBytes($"echo upgraded > '{marker}'\n");
                context.Response.OutputStream.Write(script, 0, script.Length);
                context.Response.Close();
            }, null);
            try
            {
                WithAgent(agent =>
                {
                    Assert.Null(agent.UpgradeAgent(Authenticated(new UpgradeAgentCommand { UpgradePackageURL = $"http://127.0.0.1:{port}/upgrade.sh" })).Error);
                    for (var i = 0; i < 50 && !File.Exists(marker); i++)
                        Thread.Sleep(200);
                    Assert.True(File.Exists(marker));

                    var refused = (LocalizedError)agent.UpgradeAgent(Authenticated(new UpgradeAgentCommand { UpgradePackageURL = $"http://127.0.0.1:{Agent.FreePort()}/missing.sh" })).Error;
                    Assert.IsType<OperationFailedCategory>(refused.CategoryData);
                    Assert.StartsWith("The upgrade package could not be downloaded", refused.Message);
                });
            }
            finally
            {
                server.Close();
            }
        }

        private static void WithAgent(Action<IHyperVAgentService> use)
        {
            var port = Agent.FreePort();
            Agent.Configure("WebHttpBinding", port);
            Agent.Run("creds", "-guid:" + User, "-pwd:diag-pass");
            var host = Agent.StartHost();
            try
            {
                use(new ChannelFactory<IHyperVAgentService>(new BasicHttpBinding(), $"http://localhost:{port}/Agent.svc").CreateChannel());
            }
            finally
            {
                Agent.Stop(host);
            }
        }

        private static readonly string User = Guid.NewGuid().ToString();

        private static T Authenticated<T>(T command) where T : IAuthenticatedCommandBase
        {
            command.Username = User;
            command.Passcode = "diag-pass";
            return command;
        }
    }
}
