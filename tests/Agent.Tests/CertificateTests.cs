using System;
using System.IO;
using System.Net;
using Xunit;

namespace Agent.Tests
{
    /// <summary> addcert and delcert, and the agent on an https binding. </summary>
    public class CertificateTests
    {
        public CertificateTests()
        {
            Agent.Init();
        }

        private static string Binding(int port) => Path.Combine(Agent.ConfigPath, ".mono", "httplistener", port + ".cer");

        [Fact]
        public void AddCertBindsThePortAndTheAgentAnswersOverHttps()
        {
            var port = Agent.FreePort();
            Assert.Equal(0, Agent.Run("addcert", "-port:" + port).ExitCode);
            Assert.True(File.Exists(Binding(port)));
            var bound = File.ReadAllBytes(Binding(port));
            Assert.Equal(0, Agent.Run("addcert", "-port:" + port).ExitCode);
            Assert.Equal(bound, File.ReadAllBytes(Binding(port)));

            var user = Guid.NewGuid().ToString();
            Agent.WithHttpsAgent(port, user, "tls-pass", () =>
            {
                using (var client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    Assert.Contains("\"Version\":\"1.0.0.0\"", client.UploadString($"https://localhost:{port}/json/GetVersion", $"{{\"Username\":\"{user}\",\"Passcode\":\"tls-pass\"}}"));
                }
            });
        }

        [Fact]
        public void DelCertUnbindsThePortAndRemovesTheCertificates()
        {
            var port = Agent.FreePort();
            Assert.Equal(0, Agent.Run("addcert", "-port:" + port).ExitCode);

            Assert.Equal(0, Agent.Run("delcert", "-port:" + port).ExitCode);

            Assert.False(File.Exists(Binding(port)));
            Assert.Null(new LorviRix.Services.CertificateManagement.CertificateService().FindCertificate("RalreliaAgent", System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine, System.Security.Cryptography.X509Certificates.StoreName.My));
            Assert.Null(new LorviRix.Services.CertificateManagement.CertificateService().FindCertificate("Ralrelia Agent Temporary Authority", System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine, System.Security.Cryptography.X509Certificates.StoreName.Root));
        }
    }
}
