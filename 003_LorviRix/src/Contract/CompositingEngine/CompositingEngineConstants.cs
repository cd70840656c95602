/*
 * Shared names and values for the compositing engine: file names for its identity, certificates
 * and logs; a boot media file name for each hypervisor or cloud platform; environment variable
 * names for log paths; guest attribute keys; directories; the stash size; and the cloud metadata
 * server address.
 */
namespace LorviRix.Contract.CompositingEngine
{
    public static class CompositingEngineConstants
    {
        public const string MachineIdFile = "MachineId.txt";

        public const string JwtCertFile = "JwtCertificate.cer";

        public const string SslCertFile = "SslCertificate.pfx";

        public const string SslCertInfoFile = "SslCertificateInformation.txt";

        public const string CeLogFile = "CALCE.log";

        public const string CeLogPathEnvVar = "CELOGPATH";

        public const string PelbenorSysLibLogFile = "PelbenorSysLib.log";

        public const string PelbenorSysLogPathEnvVar = "UNISYSLOGPATH";

        public const string HypervWinPeIsoFile = "HypervObrotroCE.iso";

        public const string VSphereWinPeIsoFile = "VsphereObrotroCE.iso";

        public const string XenPeIsoFile = "XenObrotroCE.iso";

        public const string GcpWinPeMediaFile = "GcpObrotroCE.raw";

        public const string AhvWinPeMediaFile = "NutanixObrotroCE.iso";

        public const string AzureWinPeMediaFile = "AzureObrotroCE.vhd";

        public const string WimName = "boot.wim";

        /// <summary>
        /// Built with the current platform's separator, giving sources\boot.wim on Windows and
        /// sources/boot.wim on Linux.
        /// </summary>
        public static readonly string SourceWimPath = string.Format(@"sources{0}{1}",
            System.IO.Path.DirectorySeparatorChar, WimName);

        public const string DefaultCeMediaDirectory = @"/usr/local/cemedia";

        public const string CeAttributeNamespace = "obrotro-ce";
        public const string CeIdAttributeKey = "id";
        public const string CeHttpsCertHashAttributeKey = "https-cert-hash";
        public const string CeJwtCertKey = "jwt-cert";
        public const string EnableGuestAttributes = "enable-guest-attributes";

        public const string StartFilePattern = "*.startup";

        public const string InstallDirectory = "ObrotroCE";

        /// <summary>
        /// 1 × 1024 × 1024 × 1024 = 1,073,741,824 bytes (1 GiB); the UL suffix makes the product a
        /// ulong.
        /// </summary>
        public const ulong StashSize = 1 * 1024 * 1024 * 1024UL;

        public const string LogPathEnvVar = "LOGPATH";

        public const string PreservedCeLogDirectory = @"ProgramData\ObrotroIPS\PreservedCeLogs";

        public const string MetadataServerIpAddress = "169.254.169.254";
        public static readonly System.Uri MetadataServerUri = new System.Uri("http://169.254.169.254");

        public const string InstallExceptionFile = "InstallException.txt";
    }
}
