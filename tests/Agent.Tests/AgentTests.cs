using System;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Text;
using LorviRix.Contract.Commands.Interfaces;
using LorviRix.Contract.Results;
using Obrotro.AppLayering.Agent.Contract.Commands;
using Obrotro.AppLayering.Agent.Contract.Interfaces;
using Xunit;

namespace Agent.Tests
{
    /// <summary> The built agent, run from its command line. </summary>
    public class AgentTests
    {
        public AgentTests()
        {
            Agent.Init();
        }

        [Fact]
        public void HelpListsTheVerbs()
        {
            var (exitCode, output) = Agent.Run("?");

            Assert.Equal(0, exitCode);
            Assert.Contains("registerwithelm", output);
            Assert.Contains("credentialshelper|creds", output);
        }

        [Fact]
        public void LogWritesTheMessageToTheLog()
        {
            var message = "hello " + Guid.NewGuid();

            Assert.Equal(0, Agent.Run("log", "-message:" + message).ExitCode);
            Assert.Contains(message, File.ReadAllText(Agent.LogFile));
        }

        [Fact]
        public void AnUnknownVerbIsReportedWithAFailingExitCode()
        {
            var (exitCode, output) = Agent.Run("frobnicate");

            Assert.Equal(1, exitCode);
            Assert.Contains("Unknown verb 'frobnicate'", output);
        }

        [Fact]
        public void PopupAnsweredYesExitsWithZero()
        {
            var script = $"mono '{Agent.Exe}' popup -message:Continue -title:AgentTest -isYesNo:true & " +
                         "for i in $(seq 1 60); do xdotool search --name AgentTest >/dev/null 2>&1 && break; sleep 0.5; done; " +
                         "sleep 1; xdotool search --name AgentTest windowfocus --sync key Return; wait $!";
            using (var process = Agent.Start("xvfb-run", "-a", "sh", "-c", script))
            {
                var exited = process.WaitForExit(60000);
                if (!exited)
                    System.Diagnostics.Process.Start("pkill", "-f AgentTest").WaitForExit();
                Assert.True(exited);
                Assert.Equal(0, process.ExitCode);
            }
        }

        [Fact]
        public void ConsoleHostAnswersGetVersionOverSoapAndJsonForAStoredCredentialOnly()
        {
            var port = Agent.FreePort();
            Agent.Configure("WebHttpBinding", port);
            var user = Guid.NewGuid().ToString();
            Assert.Equal(0, Agent.Run("creds", "-guid:" + user, "-pwd:good-passcode").ExitCode);

            var host = Agent.StartHost();
            try
            {
                var soap = new ChannelFactory<IHyperVAgentService>(new BasicHttpBinding(), $"http://localhost:{port}/Agent.svc").CreateChannel();
                Assert.Null(soap.GetVersion(Command(user, "good-passcode")).Error);
                Assert.False(string.IsNullOrEmpty(soap.GetVersion(Command(user, "good-passcode")).Version));
                var refused = (LocalizedError)soap.GetVersion(Command(user, "wrong")).Error;
                Assert.IsType<AgentAuthenticationCategory>(refused.CategoryData);

                Assert.Contains("\"Version\":\"1.0.0.0\"", PostJson(port, "GetVersion", $"{{\"Username\":\"{user}\",\"Passcode\":\"good-passcode\"}}"));
                Assert.Contains("could not authenticate", PostJson(port, "GetVersion", $"{{\"Username\":\"{user}\",\"Passcode\":\"wrong\"}}"));
                Assert.Contains("\"Error\":{", PostJson(port, "GetVersion", "{\"Username\":"));

            }
            finally
            {
                Agent.Stop(host);
            }

            Assert.Equal(0, Agent.Run("creds", "-guid:" + user, "-remove:true").ExitCode);
            host = Agent.StartHost();
            try
            {
                var soap = new ChannelFactory<IHyperVAgentService>(new BasicHttpBinding(), $"http://localhost:{port}/Agent.svc").CreateChannel();
                Assert.IsType<AgentAuthenticationCategory>(soap.GetVersion(Command(user, "good-passcode")).Error.CategoryData);
            }
            finally
            {
                Agent.Stop(host);
            }
        }

        private static GetVersionCommand Command(string user, string passcode)
        {
            var command = new GetVersionCommand();
            ((IAuthenticatedCommandBase)command).Username = user;
            ((IAuthenticatedCommandBase)command).Passcode = passcode;
            return command;
        }

        private static string PostJson(int port, string operation, string body)
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString($"http://localhost:{port}/json/{operation}", body);
            }
        }
    }
}
