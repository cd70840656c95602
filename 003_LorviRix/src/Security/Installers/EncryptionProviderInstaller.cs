/*
 * Registers the encryption services with a Castle Windsor container. The AES-GCM provider is a
 * singleton, so its key is loaded or created once per container. It receives the key store path
 * read from the KeyStoreLocation setting, with a fixed path passed as the second argument.
 * Passcodes are transient, come from a typed factory and are shared through a singleton generator.
 * The converter, contract resolver and serializer are registered with Windsor's default lifestyle.
 */
using System.Reflection;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using log4net;
using LorviRix.Base;
using LorviRix.Security.Interfaces;
using LorviRix.Security.Serialization;

namespace LorviRix.Security.Installers
{
    public class EncryptionProviderInstaller : IWindsorInstaller
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            Log.Info("Installing EncryptionProvider");
            var keyStoreLocation = AppSettings.GetSetting("KeyStoreLocation", "/root/.pelbenor-keystore.json");
            container.Register(
                Component.For<IEncryptionProvider>()
                    .ImplementedBy<AesGcmEncryptionProvider>()
                    .LifeStyle.Singleton
                    .DependsOn(new { keyStoreLocation }),
                Component.For<IPasscode>().ImplementedBy<Passcode>().LifeStyle.Transient,
                Component.For(typeof(IPasscodeFactory)).AsFactory(),
                Component.For<IPasscodeGenerator>().ImplementedBy<PasscodeGenerator>().LifeStyle.Singleton,
                Component.For<EncryptionConverter>(),
                Component.For<EncryptedContractResolver>(),
                Component.For<IEncryptedSerializer>().ImplementedBy<EncryptedSerializer>()
            );
        }
    }
}
