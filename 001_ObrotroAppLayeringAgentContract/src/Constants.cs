/*
 * Shared contract values: a data-contract namespace URI, service names, three registry key paths
 * and a default file-copy port. SettingsRegistryKeyPath is the Parameters subkey of
 * ServiceRegistryKeyPath, so the two must change together.
 */
namespace Obrotro.AppLayering.Agent.Contract
{
    public static class Constants
    {
        public const string Namespace = "http://www.ralrelia.com/Agent";
        public const string WindowsServiceName = "AppLayering.Agent";
        public const string ServiceRegistryKeyPath = @"SYSTEM\CurrentControlSet\services\Obrotro.AppLayering.Agent";
        public const string SoftwareRegistryKeyPath = @"SOFTWARE\obrotro\AppLayering.Agent";
        public const string SettingsRegistryKeyPath = @"SYSTEM\CurrentControlSet\services\Obrotro.AppLayering.Agent\Parameters";
        public const string AgentServiceName = "Agent.svc";
        public const ushort RemoteFileCopyServerPortDefault = 14243;
    }
}
