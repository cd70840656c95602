using System;
using System.Linq;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Obrotro.AppLayering.Agent.Contract.Interfaces;
using Obrotro.AppLayering.Agent.Service.Interfaces;
using Obrotro.AppLayering.Agent.Service.Services.Installers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Agent.Tests
{
    /// <summary> AgentSettingsService over the registry layer, as ServicesInstaller joins them. </summary>
    public class AgentSettingsTests
    {
        public AgentSettingsTests()
        {
            Agent.Init();
        }

        private static IAgentSettingsService Settings()
        {
            var container = new WindsorContainer();
            container.Register(Component.For<IWindsorContainer>().Instance(container));
            container.Install(new ServicesInstaller());
            return container.Resolve<IAgentSettingsService>();
        }

        [Fact]
        public void AgentIdIsCreatedOnceAndKept()
        {
            var id = Settings().AgentID;

            Assert.NotEqual(Guid.Empty, id);
            Assert.Equal(id, Settings().AgentID);
        }

        [Fact]
        public void CredentialsAreStoredListedAndRemoved()
        {
            var settings = Settings();
            var withAddress = Guid.NewGuid();
            var withoutAddress = Guid.NewGuid();
            settings.CreateUpdateCredentials(withAddress, "hash-1");
            settings.CreateUpdateCredentials(withoutAddress, "hash-2");
            using (var info = settings.CreateELMInfo(withAddress))
                info.Address = "elm.example";

            Assert.Contains(settings.GetRegisteredELMs(), e => e.Key == withAddress && e.Value.Address == "elm.example");
            Assert.DoesNotContain(settings.GetRegisteredELMs(), e => e.Key == withoutAddress);
            Assert.Contains(new Guid?(withoutAddress), settings.GetAllCredentials().Where(c => c.Value == "hash-2").Select(c => (Guid?)c.Key));

            settings.RemoveMa("elm.example");
            settings.RemoveCredentials(withoutAddress);

            Assert.DoesNotContain(settings.GetAllCredentials(), c => c.Key == withAddress || c.Key == withoutAddress);
        }

        [Fact]
        public void UnsetSettingsReadAsTheirDefaults()
        {
            using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(Obrotro.AppLayering.Agent.Contract.Constants.SettingsRegistryKeyPath))
            {
                key.DeleteValue("BindingType", false);
                key.DeleteValue("ListeningPort", false);
            }

            var settings = Settings();

            Assert.Equal(WcfBindingType.WebHttpsBinding, settings.BindingType);
            Assert.Equal(8016, settings.ListeningPort);
            Assert.Equal("", settings.BaseAddressOverride);
        }
    }
}
