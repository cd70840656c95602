using System;
using System.IO;
using System.Linq;
using System.Text;
using System.ServiceModel;
using LorviRix.Contract.Commands.Interfaces;
using Obrotro.AppLayering.Agent.Contract.Commands;
using Obrotro.AppLayering.Agent.Contract.Interfaces;
using Xunit;

namespace Agent.Tests
{
    /// <summary> Registration with the ELM stand-in, from the verbs and over SOAP. </summary>
    public class ElmTests
    {
        public ElmTests()
        {
            Agent.Init();
        }

        [Fact]
        public void RegisterWithElmListAndRemove()
        {
            var (elm, port) = Agent.StartElm();
            try
            {
                var errorFile = Path.GetTempFileName();
                File.Delete(errorFile);
                var refused = Agent.Run("registerwithelm", "-elmAddress:127.0.0.1", "-securePort:" + port, "-user:admin", "-password:wrong", "-errorFile:" + errorFile, "-ignoreCertErrors:true");
                Assert.Equal(1, refused.ExitCode);
                Assert.Contains("Invalid user name or password", File.ReadAllText(errorFile));

                Assert.Equal(0, Agent.Run("registerwithelm", "-elmAddress:127.0.0.1", "-securePort:" + port, "-user:admin", "-password:elm-password", "-errorFile:" + errorFile, "-ignoreCertErrors:true").ExitCode);
                Assert.Contains("CreateInfrastructure: agent", elm.StandardOutput.ReadLine());
                Assert.Contains("127.0.0.1 Succeeded", Agent.Run("list").Output);

                Assert.Contains("Successfully removed 127.0.0.1", Agent.Run("remove", "-elmAddress:127.0.0.1").Output);
                Assert.DoesNotContain("127.0.0.1 Succeeded", Agent.Run("list").Output);
            }
            finally
            {
                Agent.Stop(elm);
            }
        }

        [Fact]
        public void RegisterAsksForThePasswordAtItsPrompt()
        {
            var (elm, port) = Agent.StartElm();
            try
            {
                var command = $"env TERM=xterm mono '{Agent.Exe}' register -elmAddress:127.0.0.1 -securePort:{port} -user:admin -ignoreCertErrors:true";
                using (var register = Agent.Start("script", "-qec", command, "/dev/null"))
                {
                    // The terminal is read in the background; the password is typed once the
                    // prompt is up and the console has settled (its cursor query answered).
                    var output = new StringBuilder();
                    var reader = System.Threading.Tasks.Task.Run(() =>
                    {
                        int c;
                        while ((c = register.StandardOutput.Read()) >= 0)
                            lock (output) output.Append((char)c);
                    });
                    string Seen() { lock (output) return output.ToString(); }
                    for (var i = 0; i < 100 && !Seen().Contains("): "); i++)
                        System.Threading.Thread.Sleep(100);
                    System.Threading.Thread.Sleep(500);
                    if (Seen().Contains("\u001b[6n"))
                        register.StandardInput.Write("\u001b[1;1R");
                    System.Threading.Thread.Sleep(1500);
                    register.StandardInput.Write("elm-password\r");
                    register.StandardInput.Flush();
                    register.WaitForExit(30000);
                    reader.Wait(5000);

                    Assert.Contains("Password for admin", Seen());
                    Assert.Contains("Successfully registered to management appliance 127.0.0.1", Seen());
                }
                Agent.Run("remove", "-elmAddress:127.0.0.1");
            }
            finally
            {
                Agent.Stop(elm);
            }
        }

        [Fact]
        public void ManagementApplianceOperationsOverSoap()
        {
            var (elm, elmPort) = Agent.StartElm();
            var port = Agent.FreePort();
            Agent.Configure("WebHttpBinding", port);
            var user = Guid.NewGuid().ToString();
            Agent.Run("creds", "-guid:" + user, "-pwd:elm-call");
            var host = Agent.StartHost();
            try
            {
                var agent = new ChannelFactory<IHyperVAgentService>(new BasicHttpBinding(), $"http://localhost:{port}/Agent.svc").CreateChannel();
                var register = new RegisterManagementApplianceCommand { Address = "127.0.0.1:" + elmPort, Username = "admin", Password = "elm-password" };

                // The stand-in's certificate is self-signed: refused until an administrator registers that ELM with ignoreCertErrors.
                Assert.Contains("TrustFailure", ((LorviRix.Contract.Results.LocalizedError)agent.RegisterManagementAppliance(Authenticated(register, user)).Error).Message);
                Agent.Run("registerwithelm", "-elmAddress:127.0.0.1", "-securePort:" + elmPort, "-user:admin", "-password:elm-password", "-errorFile:/dev/null", "-ignoreCertErrors:true");
                Assert.Contains("CreateInfrastructure: agent", elm.StandardOutput.ReadLine());

                Assert.Null(agent.RegisterManagementAppliance(Authenticated(register, user)).Error);
                Assert.Contains("UpdateInfrastructure: agent", elm.StandardOutput.ReadLine());

                // A new agent process checks the ELM's certificate afresh: the registration over SOAP kept ignoreCertErrors.
                Agent.Stop(host);
                host = Agent.StartHost();
                var update = agent.UpdateMAInfo(Authenticated(new UpdateMAInfoCommand { Address = "127.0.0.1", RequestCredentialUpdate = true }, user));
                Assert.Null(update.Error);
                Assert.Equal(agent.GetAgentId(Authenticated(new GetAgentIdCommand(), user)).AgentID, update.AgentID);
                var updated = elm.StandardOutput.ReadLineAsync();
                Assert.True(updated.Wait(30000), "The agent did not update the ELM.");
                Assert.Contains("UpdateInfrastructure: agent", updated.Result);

                Assert.Null(agent.UnregisterManagementAppliance(Authenticated(new UnregisterManagementApplianceCommand { Address = "127.0.0.1" }, user)).Error);
                Assert.DoesNotContain("127.0.0.1", Agent.Run("list").Output);
            }
            finally
            {
                Agent.Stop(host);
                Agent.Stop(elm);
            }
        }

        private static T Authenticated<T>(T command, string user) where T : IAuthenticatedCommandBase
        {
            command.Username = user;
            command.Passcode = "elm-call";
            return command;
        }
    }
}
