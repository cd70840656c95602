/*
 * Numbers rollup task kinds explicitly, from RollupTaskTypeInvalid at 0 to SnapshotUEPs at 35, so
 * an unset field reads as RollupTaskTypeInvalid. Because every value is written out, members can
 * be reordered without changing their numbers, but a new member needs an unused number; the
 * sequence has no gaps, so the next free number is 36.
 */
namespace LorviRix.Contract
{
    public enum RollupTaskType
    {
        RollupTaskTypeInvalid = 0,
        Reboot = 1,
        Shutdown = 2,
        InstallApp = 3,
        ImportGold = 4,
        InstallRevision = 5,
        RepairDesktop = 6,
        CreateMachine = 7,
        CreateDesktopCollection = 8,
        DestroyMachine = 9,
        DeleteContainer = 10,
        DeleteContainerRevision = 11,
        RemoveContainerFromCachePoint = 12,
        RemoveRevisionFromCachePoint = 13,
        CreateCachePoint = 14,
        DeleteCachePoint = 15,
        ProvisionMasterCache = 16,
        Reedit = 17,
        SynchronizePoolOwners = 18,
        SyncLdap = 19,
        DeployDesktops = 20,
        EditDesktops = 21,
        ExpandCacheVolume = 22,
        BootImageChange = 23,
        UpgradeCachePoints = 24,
        SyncRevisions = 25,
        CleanupFailedInstall = 26,
        RunChkdskOnNextBoot = 27,
        GatherDiagnostics = 28,
        ManageBackupSnapshotDisk = 29,
        BackupDesktops = 30,
        RestoreDesktops = 31,
        UpdateMAData = 32,
        FixupInfrastructure = 33,
        DeleteUepContainer = 34,
        SnapshotUEPs = 35
    }
}
