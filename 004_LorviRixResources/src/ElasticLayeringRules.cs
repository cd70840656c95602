/*
 * Lists rule and report-status names in one enumeration, with values numbered implicitly from zero
 * in declaration order; System is imported only for the Obsolete attribute.
 */
using System;

namespace LorviRix.Resources
{
    public enum ElasticLayeringRules
    {
        /// <summary>
        /// None is 0, which is also the default value of an unassigned field of this type.
        /// </summary>
        None,
        MappedNetworks,
        MappedDrives,
        ScreenResolution,
        FusionKeysNativeImages,
        TimeZone,
        ShellAfterLogin,
        WindowsLicenseSpp,
        BcdEntries,
        WindowsLicenseSppCache,
        DriverStoreOem,
        LogonRunOnce,
        LsaSecrets,
        UserPrinters,
        DriverstoreWin7,
        DriverstoreWin8,
        WindowsLicenseTokens,
        ScheduledTasksRegistry,
        TaskbarFiles,
        FusionKeysGAC,
        UserInit,
        PagingFile,
        ServiceStart,
        FusionKeysPublisherPolicy,
        WindowsStoreApps,
        ScheduledTasksFiles,
        KmsLicenseGuid1,
        KmsLicenseGuid2,
        WindowsSearch,
        EnvironmentVariables,
        OfficeLicenseTokens,
        WindowsFirewall,
        OfficeLicenseCache,
        TaskbarRegistry,
        UserScripts,
        LogonRun,
        SystemLogonScripts,
        WindowsLicenseData,
        NoReportFound,
        ReportBasedOnOldRules,
        NoViolatedRules,
        NoDescriptionFound,
        LayerAnalysisFailedUnexpectedly,
        ServiceLogonUser,
        RulesJsonInvalid,
        KUserinitReplaced,
        MachineCertificates,
        /// <summary>
        /// Obsolete makes the compiler warn on each use; removing the member would lower every
        /// later value by one, for example RestrictedStoreAppMSTeams from 49 to 48.
        /// </summary>
        [Obsolete] MasterKeyFiles,
        RestrictedStoreAppOutlookForWindows,
        /// <summary>
        /// New members go after this one so that existing numeric values stay unchanged.
        /// </summary>
        RestrictedStoreAppMSTeams
    }
}
