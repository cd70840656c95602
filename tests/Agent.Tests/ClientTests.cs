using System;
using Castle.Windsor;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Exceptions;
using LorviRix.Resources;
using Obrotro.AppLayering.Agent.Contract.Commands;
using Obrotro.AppLayering.Agent.Contract.Factories;
using Obrotro.AppLayering.Agent.Contract.Installers;
using Obrotro.AppLayering.Agent.Contract.Interfaces;
using Xunit;

namespace Agent.Tests
{
    /// <summary> The client of 001 (AgentClientInstaller, a factory, HypervAgentHolder) calling the agent over https. </summary>
    public class ClientTests
    {
        private readonly Factory _factory;

        public ClientTests()
        {
            Agent.Init();
            var container = new WindsorContainer();
            container.Install(new AgentClientInstaller());
            _factory = new Factory(container);
        }

        [Fact]
        public void HolderGetsVersionAndAgentIdAndAWrongPasscodeThrowsTheAuthenticationError()
        {
            var port = Agent.FreePort();
            Assert.Equal(0, Agent.Run("addcert", "-port:" + port).ExitCode);
            var user = Guid.NewGuid().ToString();
            Agent.WithHttpsAgent(port, user, "client-pass", () =>
            {
                using (var holder = new HypervAgentHolder(_factory, "localhost", port, user, "client-pass"))
                {
                    Assert.Equal("1.0.0.0", holder.Agent.GetVersion(new GetVersionCommand()).Version);
                    Assert.NotEqual(Guid.Empty, holder.Agent.GetAgentId(new GetAgentIdCommand()).AgentID);
                }

                using (var holder = new HypervAgentHolder(_factory, "localhost", port, user, "wrong"))
                {
                    var refused = Assert.ThrowsAny<ApplicationErrorException>(() => holder.Agent.GetVersion(new GetVersionCommand()));
                    Assert.IsType<AgentAuthenticationCategory>(refused.GetCategoryData());
                }
            });
        }

        [Fact]
        public void NoAgentListeningThrowsTheAgentCommunicationError()
        {
            using (var holder = new HypervAgentHolder(_factory, "localhost", Agent.FreePort(), Guid.NewGuid().ToString(), "any"))
            {
                var failed = Assert.ThrowsAny<ApplicationErrorException>(() => holder.Agent.GetVersion(new GetVersionCommand()));
                var error = Assert.IsAssignableFrom<GlobalizedError>(failed.GetError());
                Assert.Equal(ErrorMessageId.HypervAgentEndpointException, error.MessageID);
                Assert.Equal("localhost", ((HypervAgentCommunicationErrorCategory)failed.GetCategoryData()).Address);
            }
        }

        /// <summary> The caller's side of the client factory: it is handed the agent's address. </summary>
        private class Factory : BaseHypervAgentServiceFactory
        {
            public Factory(IWindsorContainer container) : base(container)
            {
            }

            protected override HypervAgentCreateArgs GetServerAndPortFromCloudControllerId(long cloudControllerId) => throw new NotSupportedException();
            protected override HypervAgentCreateArgs GetServerAndPortFromVmId(string vmId) => throw new NotSupportedException();
            protected override HypervAgentCreateArgs GetServerAndPortForHostingAgent() => throw new NotSupportedException();
        }
    }
}
