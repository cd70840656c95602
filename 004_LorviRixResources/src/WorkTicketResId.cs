namespace LorviRix.Resources
{
    using System;

    /// <summary>
    /// WorkTicket resource ids class.
    /// </summary>
    public enum WorkTicketResId
    {
        /// <summary> None </summary>
        None = 0,

        /// <summary> CreateCachePointWorkTicketDescription </summary>
        CreateCachePointWorkTicketDescription = 1,

        /// <summary> DeleteCachePointWorkTicketDescription </summary>
        DeleteCachePointWorkTicketDescription = 2,

        /// <summary> CreateCachePointMessageQueue </summary>
        CreateCachePointMessageQueue = 3,

        /// <summary> WorkItemNotStarted </summary>
        WorkItemNotStarted = 4,

        /// <summary> CachePointDatabaseOperation </summary>
        CachePointDatabaseOperation = 5,

        /// <summary> CloneCPTemplate </summary>
        CloneCPTemplate = 6,

        /// <summary> State_Canceling </summary>
        State_Canceling = 7,

        /// <summary> PowerOn </summary>
        PowerOn = 8,

        /// <summary> State_Running </summary>
        State_Running = 9,

        /// <summary> State_Canceled </summary>
        State_Canceled = 10,

        /// <summary> State_ActionRequired </summary>
        State_ActionRequired = 11,

        /// <summary> State_Complete </summary>
        State_Complete = 12,

        /// <summary> PowerOff </summary>
        PowerOff = 13,

        /// <summary> State_NotStarted </summary>
        State_NotStarted = 14,

        /// <summary> State_Failed </summary>
        State_Failed = 15,

        /// <summary>
        /// ClearVmInfo
        /// </summary>
        [Obsolete]
        ClearVmInfo = 16,

        /// <summary> ConfigureCachePoint </summary>
        ConfigureCachePoint = 17,

        /// <summary> State_DoneWithErrors </summary>
        State_DoneWithErrors = 18,

        /// <summary> WaitForCachePointInitialization </summary>
        WaitForCachePointInitialization = 19,

        /// <summary> DeployCpCompleted </summary>
        DeployCpCompleted = 20,

        /// <summary>
        /// ItemDeletedDueToJobFailure
        /// </summary>
        [Obsolete]
        ItemDeletedDueToJobFailure = 21,

        /// <summary>
        /// Cancel
        /// </summary>
        [Obsolete]
        Cancel = 22,

        /// <summary> Cancelling </summary>
        Cancelling = 23,

        /// <summary> ImportOsWorkTicketDescription </summary>
        ImportOsWorkTicketDescription = 24,

        /// <summary> ImportOsProgress </summary>
        ImportOsProgress = 25,

        /// <summary>
        /// ImportOsError
        /// </summary>
        [Obsolete]
        ImportOsError = 26,

        /// <summary> ImportOsCompleted </summary>
        ImportOsCompleted = 27,

        /// <summary> CreateDesktopsWorkTicketDescription </summary>
        CreateDesktopsWorkTicketDescription = 28,

        /// <summary> CreateDesktopWorkTicketDescription </summary>
        CreateDesktopWorkTicketDescription = 29,

        /// <summary> MaintRequestPreparingToDeployConfigChanges </summary>
        MaintRequestPreparingToDeployConfigChanges = 30,

        /// <summary> MaintRequestWaitingForMaintenanceWindow </summary>
        MaintRequestWaitingForMaintenanceWindow = 31,

        /// <summary> MaintRequestWaitingForDeferredTime </summary>
        MaintRequestWaitingForDeferredTime = 32,

        /// <summary> DesktopCreateSuccessful </summary>
        DesktopCreateSuccessful = 33,

        /// <summary>
        /// DesktopCreateFailed
        /// </summary>
        [Obsolete]
        DesktopCreateFailed = 34,

        /// <summary> ItemDeletedByBackend </summary>
        ItemDeletedByBackend = 35,

        /// <summary> TaskStatusCreateDesktop </summary>
        TaskStatusCreateDesktop = 36,

        /// <summary>
        /// TaskStatusBicProgress
        /// </summary>
        [Obsolete]
        TaskStatusBicProgress = 37,

        /// <summary> CachePointIsBusy </summary>
        CachePointIsBusy = 38,

        /// <summary> RequestDeferred </summary>
        RequestDeferred = 39,

        /// <summary>
        /// WaitingForPackageRevisions
        /// </summary>
        [Obsolete]
        WaitingForPackageRevisions = 40,

        /// <summary> InsufficientSpaceForDesktop </summary>
        InsufficientSpaceForDesktop = 41,

        /// <summary> NoCPsFound </summary>
        NoCPsFound = 42,

        /// <summary> UserRecentlyLoggedOut </summary>
        UserRecentlyLoggedOut = 43,

        /// <summary> DesktopNotDoneWithCreate </summary>
        DesktopNotDoneWithCreate = 44,

        /// <summary> UnableToPlaceDesktop </summary>
        UnableToPlaceDesktop = 45,

        /// <summary> CachePointIsNotPoweredOn </summary>
        CachePointIsNotPoweredOn = 46,

        /// <summary> UnableToDetermineUserLoginStatus </summary>
        UnableToDetermineUserLoginStatus = 47,

        /// <summary> NoHostOkayForVmDeployment </summary>
        NoHostOkayForVmDeployment = 48,

        /// <summary> UserIsLoggedIn </summary>
        UserIsLoggedIn = 49,

        /// <summary> ClusterOrHostNotFound </summary>
        ClusterOrHostNotFound = 50,

        /// <summary> ConflictingOperations </summary>
        ConflictingOperations = 51,

        /// <summary> FindCacheApplianceVmInformation </summary>
        FindCacheApplianceVmInformation = 52,

        /// <summary>
        /// Use ImportOsCanceled instead.  Left defined for backwards compatability.
        /// </summary>
        [Obsolete]
        OsImportCanceled = 53,

        /// <summary> ImportOsCanceled </summary>
        ImportOsCanceled = 54,

        /// <summary> FindGoldDisk </summary>
        FindGoldDisk = 55,

        /// <summary> CreateDisk </summary>
        CreateDisk = 56,

        /// <summary> PartitionFormatDisk </summary>
        PartitionFormatDisk = 57,

        /// <summary> MountDisk </summary>
        MountDisk = 58,

        /// <summary> InvalidBicStep </summary>
        InvalidBicStep = 59,

        /// <summary> FormatDestinationImage </summary>
        FormatDestinationImage = 60,

        /// <summary> ReserveDestinationImage </summary>
        ReserveDestinationImage = 61,

        /// <summary> PoweringOn </summary>
        PoweringOn = 62,

        /// <summary> CleaningUserPackage </summary>
        CleaningUserPackage = 63,

        /// <summary> RestoreDesktopPowerState </summary>
        RestoreDesktopPowerState = 64,

        /// <summary> WaitingForDesktopToCompleteMiniSetup </summary>
        WaitingForDesktopToCompleteMiniSetup = 65,

        /// <summary> RestoreMaintMode </summary>
        RestoreMaintMode = 66,

        /// <summary> HandlingRemovedPackages </summary>
        HandlingRemovedPackages = 67,

        /// <summary> MountSourcePackages </summary>
        MountSourcePackages = 68,

        /// <summary> QueuedForFurtherExecution </summary>
        QueuedForFurtherExecution = 69,

        /// <summary> CleaningUp </summary>
        CleaningUp = 70,

        /// <summary> MountDestinationPartition </summary>
        MountDestinationPartition = 71,

        /// <summary> WaitForDesktopShutdown </summary>
        WaitForDesktopShutdown = 72,

        /// <summary> AssembleBootFiles </summary>
        AssembleBootFiles = 73,

        /// <summary> CreatingVM </summary>
        CreatingVM = 74,

        /// <summary> PreppingMM </summary>
        PreppingMM = 75,

        /// <summary> CreatingUEPDisks </summary>
        CreatingUEPDisks = 76,

        /// <summary> MountDestinationImage </summary>
        MountDestinationImage = 77,

        /// <summary> WaitingForPackageDataFromCada </summary>
        WaitingForPackageDataFromCada = 78,

        /// <summary> WaitForDesktopInMaintMode </summary>
        WaitForDesktopInMaintMode = 79,

        /// <summary> AssembleRegistry </summary>
        AssembleRegistry = 80,

        /// <summary> PersistDesktopAndBom </summary>
        PersistDesktopAndBom = 81,

        /// <summary> WorkItemSuperceded </summary>
        WorkItemSuperceded = 82,

        /// <summary> DesktopDeleted </summary>
        DesktopDeleted = 83,

        /// <summary> CreateDesktpSent </summary>
        CreateDesktpSent = 84,

        /// <summary> DeleteDesktopSent </summary>
        DeleteDesktopSent = 85,

        /// <summary> DeleteDesktopsWorkTicketDescription </summary>
        DeleteDesktopsWorkTicketDescription = 86,

        /// <summary> DeleteDesktopWorkTicketDescription </summary>
        DeleteDesktopWorkTicketDescription = 87,

        /// <summary> DesktopEdited </summary>
        DesktopEdited = 88,

        /// <summary> EditDesktopSent </summary>
        EditDesktopSent = 89,

        /// <summary>
        /// WaitingForDesktopReady
        /// </summary>
        [Obsolete]
        WaitingForDesktopReady = 90,

        /// <summary> EditDesktopsWorkTicketDescription </summary>
        EditDesktopsWorkTicketDescription = 91,

        /// <summary> EditDesktopWorkTicketDescription </summary>
        EditDesktopWorkTicketDescription = 92,

        /// <summary> DesktopEditSuccessful </summary>
        DesktopEditSuccessful = 93,

        /// <summary> CreateInstallationMachineWorkTicketDescription </summary>
        CreateInstallationMachineWorkTicketDescription = 94,

        /// <summary> CreateInstallMachineCanceled </summary>
        CreateInstallMachineCanceled = 95,

        /// <summary> CreateInstallMachineCompleted </summary>
        CreateInstallMachineCompleted = 96,

        /// <summary> CreateVM </summary>
        CreateVM = 97,

        /// <summary> FindDisks </summary>
        FindDisks = 98,

        /// <summary> DeleteDisk </summary>
        DeleteDisk = 99,

        /// <summary> DeleteOsLayerRevisionsWorkTicketDescription </summary>
        DeleteOsLayerRevisionsWorkTicketDescription = 100,

        /// <summary> DeleteOsLayerWorkTicketDescription </summary>
        DeleteOsLayerWorkTicketDescription = 101,

        /// <summary> DeleteLayerRevisionCompleted </summary>
        DeleteLayerRevisionCompleted = 102,

        /// <summary> DeleteLayerRevisionCanceled </summary>
        DeleteLayerRevisionCanceled = 103,

        /// <summary> DeleteLayerRevisionFailed </summary>
        DeleteLayerRevisionFailed = 104,

        /// <summary> DeleteInstallMachineCompleted </summary>
        DeleteInstallMachineCompleted = 105,

        /// <summary> DeleteInstallMachineCanceled </summary>
        DeleteInstallMachineCanceled = 106,

        /// <summary> DeleteInstallMachineFailed </summary>
        DeleteInstallMachineFailed = 107,

        /// <summary> DeleteInstallMachineWorkTicketDescription </summary>
        DeleteInstallMachineWorkTicketDescription = 108,

        /// <summary> CreatingMaintenanceSchedule </summary>
        CreatingMaintenanceSchedule = 109,

        /// <summary> CommittingChanges </summary>
        CommittingChanges = 110,

        /// <summary> LocatingImportingOwners </summary>
        LocatingImportingOwners = 111,

        /// <summary> LoadingMaintenanceSchedule </summary>
        LoadingMaintenanceSchedule = 112,

        /// <summary> ValidatingAppRevisions </summary>
        ValidatingAppRevisions = 113,

        /// <summary> ValidatingOsRevision </summary>
        ValidatingOsRevision = 114,

        /// <summary> LoadingDesktops </summary>
        LoadingDesktops = 115,

        /// <summary> UpdatingDesktops </summary>
        UpdatingDesktops = 116,

        /// <summary> UpdatingMaintenanceSchedule </summary>
        UpdatingMaintenanceSchedule = 117,

        /// <summary>
        /// LdapImportingUsers
        /// </summary>
        [Obsolete]
        LdapImportingUsers = 118,

        /// <summary> LdapImportGetMembersOfGroups </summary>
        LdapImportGetMembersOfGroups = 119,

        /// <summary>
        /// LdapLoadingUsers
        /// </summary>
        [Obsolete]
        LdapLoadingUsers = 120,

        /// <summary> LdapImportingItems </summary>
        LdapImportingItems = 121,

        /// <summary> LdapLoadingItems </summary>
        LdapLoadingItems = 122,

        /// <summary> CreatingDesktops </summary>
        CreatingDesktops = 123,

        /// <summary> CreatingDesktop </summary>
        CreatingDesktop = 124,

        /// <summary> DistributingDesktops </summary>
        DistributingDesktops = 125,

        /// <summary> MaintRequestWaitingForMaintenanceService </summary>
        MaintRequestWaitingForMaintenanceService = 126,

        /// <summary> CreateAppLayerRevisionWorkTicketDescription </summary>
        CreateAppLayerRevisionWorkTicketDescription = 127,

        /// <summary>
        /// CreateAppLayerRevisionCanceled
        /// </summary>
        [Obsolete]
        CreateAppLayerRevisionCanceled = 128,

        /// <summary>
        /// CreateAppLayerRevisionActionRequired
        /// </summary>
        [Obsolete]
        CreateAppLayerRevisionActionRequired = 129,

        /// <summary> CancelingTask </summary>
        CancelingTask = 130,

        /// <summary> FinalizingLayerRevision </summary>
        FinalizingLayerRevision = 131,

        /// <summary>
        /// CreateAppLayerRevisionCompleted
        /// </summary>
        [Obsolete]
        CreateAppLayerRevisionCompleted = 132,

        /// <summary> CreatingLayerRevision </summary>
        CreatingLayerRevision = 133,

        /// <summary> TearingDownLayerRevision </summary>
        TearingDownLayerRevision = 134,

        /// <summary> DeleteAppLayerWorkTicketDescription </summary>
        DeleteAppLayerWorkTicketDescription = 135,

        /// <summary> DeleteAppLayerRevisionsWorkTicketDescription </summary>
        DeleteAppLayerRevisionsWorkTicketDescription = 136,

        /// <summary> FoundItems </summary>
        FoundItems = 137,

        /// <summary> SearchItems </summary>
        SearchItems = 138,

        /// <summary> CreateAppLayerRevisionActionRequiredFinalizeBlockedMultiple </summary>
        CreateAppLayerRevisionActionRequiredFinalizeBlockedMultiple = 139,

        /// <summary>
        /// CreateAppLayerRevisionActionRequiredFinalizeBlockedSingle
        /// </summary>
        [Obsolete]
        CreateAppLayerRevisionActionRequiredFinalizeBlockedSingle = 140,

        /// <summary>
        /// CreateAppLayerRevisionActionRequiredFinalizeOk
        /// </summary>
        [Obsolete]
        CreateAppLayerRevisionActionRequiredFinalizeOk = 141,

        /// <summary> CreateAppLayerWorkTicketDescription </summary>
        CreateAppLayerWorkTicketDescription = 142,

        /// <summary> CreateOsLayerRevisionWorkTicketDescription </summary>
        CreateOsLayerRevisionWorkTicketDescription = 143,

        /// <summary>
        /// CreateLayerRevisionActionRequired
        /// </summary>
        [Obsolete]
        CreateLayerRevisionActionRequired = 144,

        /// <summary>
        /// DeleteLayerRevisionsWorkTicketDescription
        /// </summary>
        [Obsolete]
        DeleteLayerRevisionsWorkTicketDescription = 145,

        /// <summary>
        /// CreateLayerRevisionWorkTicketDescription
        /// </summary>
        [Obsolete]
        CreateLayerRevisionWorkTicketDescription = 146,

        /// <summary> CreateLayerRevisionCompleted </summary>
        CreateLayerRevisionCompleted = 147,

        /// <summary> CreateLayerRevisionCanceled </summary>
        CreateLayerRevisionCanceled = 148,

        /// <summary> CpTaskStatusCopyProgress </summary>
        CpTaskStatusCopyProgress = 149,

        /// <summary> CreateLayerRevisionActionRequiredFinalizeOk </summary>
        CreateLayerRevisionActionRequiredFinalizeOk = 150,

        /// <summary> CreateLayerRevisionActionRequiredFinalizeBlockedSingle </summary>
        CreateLayerRevisionActionRequiredFinalizeBlockedSingle = 151,

        /// <summary> TaskStatusEditDesktop </summary>
        TaskStatusEditDesktop = 152,

        /// <summary> AddToBroker </summary>
        AddToBroker = 153,

        /// <summary>
        /// UpgradingManagementAppliance
        /// </summary>
        [Obsolete]
        UpgradingManagementAppliance = 154,

        /// <summary> MAUpgradeComplete </summary>
        MAUpgradeComplete = 155,

        /// <summary> UpgradeApplianceCanceled </summary>
        UpgradeApplianceCanceled = 156,

        /// <summary> UpgradeCompleted </summary>
        UpgradeCompleted = 157,

        /// <summary>
        /// ExecutingUpgradeTool
        /// </summary>
        [Obsolete]
        ExecutingUpgradeTool = 158,

        /// <summary> UpgradeStoppingServices </summary>
        UpgradeStoppingServices = 159,

        /// <summary> UpgradeInProgress </summary>
        UpgradeInProgress = 160,

        /// <summary> UpgradeMountingMedia </summary>
        UpgradeMountingMedia = 161,

        /// <summary> UpgradeStartingServices </summary>
        UpgradeStartingServices = 162,

        /// <summary> Stalled </summary>
        State_Stalled = 163,

        /// <summary> UpgradingCachePoints </summary>
        UpgradingCachePoints = 164,

        /// <summary> UpdateMMDriversWorkTicketDescription </summary>
        UpdateMMDriversWorkTicketDescription = 165,

        /// <summary> UpgradeCamsCanceled </summary>
        UpgradeCamsCanceled = 166,

        /// <summary> UpgradeCamsCompleted </summary>
        UpgradeCamsCompleted = 167,

        /// <summary> CpUpgradeMessageSent </summary>
        CpUpgradeMessageSent = 168,

        /// <summary> GatherDiagnostics </summary>
        GatherDiagnostics = 169,

        /// <summary> DeletingFiles </summary>
        DeletingFiles = 170,

        /// <summary> PerformingOps </summary>
        PerformingOps = 171,

        /// <summary> GatherDiagnosticsComplete </summary>
        GatherDiagnosticsComplete = 172,

        /// <summary> GatherDiagCanceled </summary>
        GatherDiagCanceled = 173,

        /// <summary> CpGatherDiagMessageSent </summary>
        CpGatherDiagMessageSent = 174,

        /// <summary>
        /// GatherDiagComplete
        /// </summary>
        [Obsolete]
        GatherDiagComplete = 175,

        /// <summary> GatherDiagFailed </summary>
        GatherDiagFailed = 176,

        /// <summary> BlockFinalizeHelpLink </summary>
        BlockFinalizeHelpLink = 177,

        /// <summary> OpenAgentPortal </summary>
        OpenAgentPortal = 178,

        /// <summary> CloseAgentPortal </summary>
        CloseAgentPortal = 179,

        /// <summary>
        /// GetHypervAgentLogs
        /// </summary>
        [Obsolete]
        GetHypervAgentLogs = 180,

        /// <summary> GetBrokerAgentLogs </summary>
        GetBrokerAgentLogs = 181,

        /// <summary> UpgradeFailed </summary>
        UpgradeFailed = 182,

        /// <summary>
        /// CreateDesktopOnBroker
        /// </summary>
        [Obsolete]
        CreateDesktopOnBroker = 183,

        /// <summary> RestartDesktopsWorkTicketDescription </summary>
        RestartDesktopsWorkTicketDescription = 184,

        /// <summary> RestartDesktopWorkTicketDescription </summary>
        RestartDesktopWorkTicketDescription = 185,

        /// <summary> DesktopRestarted </summary>
        DesktopRestarted = 186,

        /// <summary> RestartDesktopSent </summary>
        RestartDesktopSent = 187,

        /// <summary> DesktopShutdown </summary>
        DesktopShutdown = 188,

        /// <summary> ShutDownDesktopSent </summary>
        ShutDownDesktopSent = 189,

        /// <summary> ShutDownDesktopWorkTicketDescription </summary>
        ShutDownDesktopWorkTicketDescription = 190,

        /// <summary> ShutDownDesktopsWorkTicketDescription </summary>
        ShutDownDesktopsWorkTicketDescription = 191,

        /// <summary> CreateUserConfigDisk </summary>
        CreateUserConfigDisk = 192,

        /// <summary> CreateAppPackDisk </summary>
        CreateAppPackDisk = 193,

        /// <summary> CreateUserDataDisk </summary>
        CreateUserDataDisk = 194,

        /// <summary> CreateOsDisk </summary>
        CreateOsDisk = 195,

        /// <summary> CreateBootDisk </summary>
        CreateBootDisk = 196,

        /// <summary> DeleteCpCompleted </summary>
        DeleteCpCompleted = 197,

        /// <summary> WorkItemCanceled </summary>
        WorkItemCanceled = 198,

        /// <summary> DesktopPersistenceModeSuccessful </summary>
        DesktopPersistenceModeSuccessful = 199,

        /// <summary> DesktopSetPersistenceSent </summary>
        DesktopSetPersistenceSent = 200,

        /// <summary>
        /// TaskStatusSetDesktopPersistence
        /// </summary>
        [Obsolete]
        TaskStatusSetDesktopPersistence = 201,

        /// <summary> MAUpgraded </summary>
        MAUpgraded = 202,

        /// <summary>
        /// ChangingDesktopToNonPersistent
        /// </summary>
        [Obsolete]
        ChangingDesktopToNonPersistent = 203,

        /// <summary> SetPersistenceOn </summary>
        SetPersistenceOn = 204,

        /// <summary>
        ///  Created for Setting desktop persistence with hsa data
        /// </summary>
        [Obsolete]
        SetPersistenceOff1 = 205,

        /// <summary> SetPersistenceOff </summary>
        SetPersistenceOff = 206,

        /// <summary>
        /// UrlVersionExtension
        /// </summary>
        [Obsolete]
        UrlVersionExtension = 207,

        /// <summary> UrlBlockFinalizeHelp </summary>
        UrlBlockFinalizeHelp = 208,

        /// <summary> DesktopDeletedWithoutVMID </summary>
        DesktopDeletedWithoutVMID = 209,

        /// <summary> DeleteCp </summary>
        DeleteCp = 210,

        /// <summary> UnableToDetermineCachePointPowerStatus </summary>
        UnableToDetermineCachePointPowerStatus = 211,

        /// <summary> PostCreateDesktopMessageSent </summary>
        PostCreateDesktopMessageSent = 212,

        /// <summary>
        /// DesktopCreateCompleteButBrokerFailed
        /// </summary>
        [Obsolete]
        DesktopCreateCompleteButBrokerFailed = 213,

        /// <summary> SyncLdap </summary>
        SyncLdap = 214,

        /// <summary> TaskStatusPostDesktopCreation </summary>
        TaskStatusPostDesktopCreation = 215,

        /// <summary> SyncLdapReparentUsers </summary>
        SyncLdapReparentUsers = 216,

        /// <summary> SyncLdapFindAbandonedGroups </summary>
        SyncLdapFindAbandonedGroups = 217,

        /// <summary> SyncLdapSyncGroups </summary>
        SyncLdapSyncGroups = 218,

        /// <summary> SyncLdapReparentGroups </summary>
        SyncLdapReparentGroups = 219,

        /// <summary> SyncLdapFindAbandonedUsers </summary>
        SyncLdapFindAbandonedUsers = 220,

        /// <summary> SyncLdapFindUsers </summary>
        SyncLdapFindUsers = 221,

        /// <summary> SyncLdapFindGroups </summary>
        SyncLdapFindGroups = 222,

        /// <summary> SyncLdapSyncUsers </summary>
        SyncLdapSyncUsers = 223,

        /// <summary> SyncLdapCommitChanges </summary>
        SyncLdapCommitChanges = 224,

        /// <summary> SyncLdapReparentAbandonedGroups </summary>
        SyncLdapReparentAbandonedGroups = 225,

        /// <summary> SyncLdapReparentAbandonedUsers </summary>
        SyncLdapReparentAbandonedUsers = 226,

        /// <summary> LockLayer </summary>
        LockLayer = 227,

        /// <summary> UnlockLayer </summary>
        UnlockLayer = 228,

        /// <summary>
        /// TaskStatusCopyLayerPrepareCopy
        /// </summary>
        [Obsolete]
        TaskStatusCopyLayerPrepareCopy = 229,

        /// <summary>
        /// TaskStatusCopyLayerWaitForDuplicate
        /// </summary>
        [Obsolete]
        TaskStatusCopyLayerWaitForDuplicate = 230,

        /// <summary>
        /// DeleteLayerCanceledImDeleteFailed
        /// </summary>
        [Obsolete]
        DeleteLayerCanceledImDeleteFailed = 231,

        /// <summary> DeleteLayerRevisionCanceledNowInUse </summary>
        DeleteLayerRevisionCanceledNowInUse = 232,

        /// <summary> DeleteOsLayerCanceledImDeleteFailed </summary>
        DeleteOsLayerCanceledImDeleteFailed = 233,

        /// <summary> LayerRevCreateFailed </summary>
        LayerRevCreateFailed = 234,

        /// <summary> LayerRevCreateCanceled </summary>
        LayerRevCreateCanceled = 235,

        /// <summary> LayerRevDeleted </summary>
        LayerRevDeleted = 236,

        /// <summary> SyncLdapComplete </summary>
        SyncLdapComplete = 237,

        /// <summary>
        /// CreateAppLayerRevisionActionRequiredFinalizeFailed
        /// </summary>
        CreateAppLayerRevisionActionRequiredFinalizeFailed = 238,

        /// <summary> DesktopDeletedNoAgent </summary>
        DesktopDeletedNoAgent = 239,

        /// <summary> CopyLayerRevisionsCanceled </summary>
        CopyLayerRevisionsCanceled = 240,

        /// <summary> CopyLayerFromMcp </summary>
        CopyLayerFromMcp = 241,

        /// <summary> CopyLayerRevisionCanceled </summary>
        CopyLayerRevisionCanceled = 242,

        /// <summary> CopyLayerRevisionCompleted </summary>
        CopyLayerRevisionCompleted = 243,

        /// <summary> CopyLayerRevisionsVerifying </summary>
        CopyLayerRevisionsVerifying = 244,

        /// <summary> CachePointIsWaitingForLayerRevisions </summary>
        CachePointIsWaitingForLayerRevisions = 245,

        /// <summary> CopyLayerRevisionStarted </summary>
        CopyLayerRevisionStarted = 246,

        /// <summary> CopyLayerRevisionsAllComplete </summary>
        CopyLayerRevisionsAllComplete = 247,

        /// <summary> CopyLayerRevisionProgress </summary>
        CopyLayerRevisionProgress = 248,

        /// <summary> CreateDesktopOnBrokerWithUser </summary>
        CreateDesktopOnBrokerWithUser = 249,

        /// <summary> CreateDesktopOnBrokerNoUser </summary>
        CreateDesktopOnBrokerNoUser = 250,

        /// <summary> UnableToDetermineCachePointPowerStatusMissingVM </summary>
        UnableToDetermineCachePointPowerStatusMissingVM = 251,

        /// <summary> CopyCpTemplate </summary>
        CopyCpTemplate = 252,

        /// <summary> DeleteCpTemplate </summary>
        DeleteCpTemplate = 253,

        /// <summary> SetBrokerMaintenanceMode </summary>
        SetBrokerMaintenanceMode = 254,

        /// <summary> GetBrokerMaintenanceMode </summary>
        GetBrokerMaintenanceMode = 255,

        /// <summary>
        /// DesktopEditCompleteButBrokerFailed
        /// </summary>
        [Obsolete]
        DesktopEditCompleteButBrokerFailed = 256,

        /// <summary> RebuildDesktopsWorkTicketDescription </summary>
        RebuildDesktopsWorkTicketDescription = 257,

        /// <summary> RebuildDesktopWorkTicketDescription </summary>
        RebuildDesktopWorkTicketDescription = 258,

        /// <summary> DeleteDesktopOnBrokerFailed </summary>
        DeleteDesktopOnBrokerFailed = 259,

        /// <summary> Request sent to Agent to gather diagnostics </summary>
        CpGatherUserDesktopDiagMessageSent = 260,

        /// <summary> Gather Diagnostics from a single desktop or machine </summary>
        GatherSingularDiagnostics = 261,

        /// <summary> Message displayed when the MI times out because it is not installing software </summary>
        FailedImNotInstalling = 262,

        /// <summary> RestoringPowerState </summary>
        RestoringPowerState = 263,

        /// <summary> ShuttingDownVM </summary>
        ShuttingDownVM = 264,

        /// <summary> State_Pending </summary>
        State_Pending = 265,

        /// <summary> ReconfiguringMachine </summary>
        ReconfiguringMachine = 266,

        /// <summary> MaintRequestProceeding </summary>
        MaintRequestProceeding = 267,

        /// <summary> CompleteLogsUpload </summary>
        CompleteLogsUpload = 268,

        /// <summary> UploadLogFilePercentComplete </summary>
        UploadLogFilePercentComplete = 269,

        /// <summary> WaitForWorkItemsComplete </summary>
        WaitForWorkItemsComplete = 270,

        /// <summary> UploadLogs </summary>
        UploadLogs = 271,

        /// <summary> GatherDiagnosticsCompleteNoLink </summary>
        GatherDiagnosticsCompleteNoLink = 272,

        /// <summary>Creating Cloud Storage container.</summary>
        CreateStorageContainer = 273,

        /// <summary> CreatingCloudService </summary>
        CreateCloudService = 274,

        /// <summary> CpTaskStatusDuplicateGoldDiskProgress </summary>
        CpTaskStatusDuplicateGoldDiskProgress = 275,

        /// <summary> DesktopOperationCompleteButBrokerFailed </summary>
        DesktopOperationCompleteButBrokerFailed = 276,

        /// <summary> CreateCheckpoint </summary>
        CreateCheckpoint = 277,

        /// <summary> Cache Appliance is actively upgrading. Please wait until upgrade complete.</summary>
        CachePointIsUpgrading = 278,

        /// <summary> WorkItemNotStartedCpReq </summary>
        WorkItemNotStartedCpReq = 279,

        /// <summary> CleanupVm </summary>
        CleanupVm = 280,

        /// <summary> ActiveSessionsOnHost </summary>
        ActiveSessionsOnHost = 281,

        /// <summary> UnableToReadUpgradeStatus </summary>
        UnableToReadUpgradeStatus = 282,

        /// <summary>Sent to agent to delete dir junction </summary>
        DeleteDirJunction = 283,

        /// <summary>Delete Dir Junction Complete</summary>
        DeleteDirJunctionComplete = 284,

        /// <summary>Deleting Dir Junction</summary>
        DeletingDirJunction = 285,

        /// <summary> WaitForAzureDiskCleanup </summary>
        WaitForAzureDiskCleanup = 286,

        /// <summary> DetachAzureBootDisk </summary>
        DetachAzureBootDisk = 287,

        /// <summary> CloneCPTemplatePercentComplete </summary>
        CloneCPTemplatePercentComplete = 288,

        /// <summary> CpTaskCopyForAttach </summary>
        CpTaskCopyForAttach = 289,

        /// <summary> DistributingSessionHosts </summary>
        DistributingSessionHosts = 290,

        /// <summary> CreatingSessionHosts </summary>
        CreatingSessionHosts = 291,

        /// <summary> CreatingSessionHost </summary>
        CreatingSessionHost = 292,

        /// <summary> ReserveDisk </summary>
        ReserveDisk = 293,

        /// <summary> DeleteLayerRevisionWaitingForCp </summary>
        DeleteLayerRevisionWaitingForCp = 294,

        /// <summary> Finalizing </summary>
        Finalizing = 295,

        /// <summary> Shutdown error, report error </summary>
        ShutdownDuringEditErrorInfo = 296,

        /// <summary> UpgradeMaComplete </summary>
        UpgradeMaComplete = 297,

        /// <summary> RemoveCachePointMessageQueue </summary>
        RemoveCachePointMessageQueue = 298,

        /// <summary> TaskStatusRestartDesktop </summary>
        TaskStatusRestartDesktop = 299,

        /// <summary>
        /// DisableRalrelia
        /// </summary>
        [Obsolete]
        DisableRalrelia = 300,

        /// <summary> CompositeLayers </summary>
        CompositeLayers = 301,

        /// <summary> CreatePlatformLayerWorkTicketDescription </summary>
        CreatePlatformLayerWorkTicketDescription = 302,

        /// <summary> DeletePlatformLayerRevisionsWorkTicketDescription </summary>
        DeletePlatformLayerRevisionsWorkTicketDescription = 303,

        /// <summary> DeletePlatformLayerWorkTicketDescription </summary>
        DeletePlatformLayerWorkTicketDescription = 304,

        /// <summary> CreatePlatformLayerRevisionWorkTicketDescription </summary>
        CreatePlatformLayerRevisionWorkTicketDescription = 305,

        /// <summary> ExportImageCanceled </summary>
        ExportImageCanceled = 306,

        /// <summary>
        /// ExportImageWorkTicketDescription
        /// </summary>
        [Obsolete]
        ExportImageWorkTicketDescription = 307,

        /// <summary> ExportImageCompleted </summary>
        ExportImageCompleted = 308,

        /// <summary> CopyDiskForExportLogs </summary>
        CopyDiskForExportLogs = 309,

        /// <summary> CreateAzureRemoteAppTemplateImage </summary>
        CreateAzureRemoteAppTemplateImage = 310,

        /// <summary> FixupRalreliaForExport </summary>
        FixupRalreliaForExport = 311,

        /// <summary> CaptureVmImage </summary>
        CaptureVmImage = 312,

        /// <summary> StartImagePublish </summary>
        StartImagePublish = 313,

        /// <summary> PublishImageCompleted </summary>
        PublishImageCompleted = 314,

        /// <summary> WaitingForInGuestSysprep </summary>
        WaitingForInGuestSysprep = 315,

        /// <summary>
        /// ExportImageWorkTicketDescriptionWithoutPlatformLayer
        /// </summary>
        [Obsolete]
        ExportImageWorkTicketDescriptionWithoutPlatformLayer = 316,

        /// <summary>
        /// PublishImageCanceled
        /// </summary>
        [Obsolete]
        PublishImageCanceled = 317,

        /// <summary> PublishImageWorkTicketDescription </summary>
        PublishImageWorkTicketDescription = 318,

        /// <summary> TearingDownImagePublish </summary>
        TearingDownImagePublish = 319,

        /// <summary> DeleteAzureRemoteAppTemplateImage </summary>
        DeleteAzureRemoteAppTemplateImage = 320,

        /// <summary> DeleteVmImage </summary>
        DeleteVmImage = 321,

        /// <summary> CompositeLayersProgress </summary>
        CompositeLayersProgress = 322,


        /// <summary>Reserving 1 or more network shares </summary>
        ReserveNetworkShare = 323,
        /// <summary>Creating ⟦0⟧ disk, ⟦1⟧ of ⟦2⟧</summary>
        CreateVirtualDisk = 324,
        /// <summary>Attaching ⟦0⟧ disk, ⟦1⟧ of ⟦2⟧</summary>
        AttachDisk = 325,
        /// <summary>Creating layer revision message sent</summary>
        CreateLayerRevisionSent = 326,
        /// <summary>Copying files to layer disk</summary>
        CopyFilesToLayerDisk = 327,
        /// <summary> PublishInstallDiskCompleted </summary>
        [Obsolete]
        PublishInstallDiskCompleted = 328,
        /// <summary> PublishInstallDiskCanceled </summary>
        [Obsolete]
        PublishInstallDiskCanceled = 329,
        /// <summary> PublishInstallDiskActionRequired </summary>
        [Obsolete]
        PublishInstallDiskActionRequired = 330,
        /// <summary> PublishInstallDiskStarted </summary>
        [Obsolete]
        PublishInstallDiskStarted = 331,
        /// <summary> PublishInstallDiskProgress </summary>
        [Obsolete]
        PublishInstallDiskProgress = 332,
        /// <summary> PublishInstallDiskTeardown </summary>
        [Obsolete]
        PublishInstallDiskTeardown = 333,
        /// <summary> DuplicatingPreviousLayerRevision </summary>
        DuplicatingPreviousLayerRevision = 334,
        /// <summary> DeployPackagingDiskCompleted </summary>
        DeployPackagingDiskCompleted = 335,
        /// <summary> DeployPackagingDiskTeardown </summary>
        DeployPackagingDiskTeardown = 336,
        /// <summary> DeployPackagingDiskStarted </summary>
        DeployPackagingDiskStarted = 337,
        /// <summary> DeployPackagingDiskCanceled </summary>
        DeployPackagingDiskCanceled = 338,
        /// <summary> DeployPackagingDiskProgress </summary>
        DeployPackagingDiskProgress = 339,
        /// <summary> DeployPackagingDiskActionRequired </summary>
        DeployPackagingDiskActionRequired = 340,
        /// <summary> LayerIntegrityCheckDescription </summary>
        LayerIntegrityCheckDescription = 341,
        /// <summary> ImportingPackagingDisk </summary>
        ImportingPackagingDisk = 342,
        /// <summary> ImportPackagingDiskProgress </summary>
        ImportPackagingDiskProgress = 343,
        /// <summary> ImportPackagingDiskCanceled </summary>
        ImportPackagingDiskCanceled = 344,
        /// <summary> FixupRalreliaForLayer </summary>
        FixupRalreliaForLayer = 345,

        /// <summary> PublishImageWithPlatformLayerWorkTicketDescription </summary>
        PublishImageWithPlatformLayerWorkTicketDescription = 346,
        /// <summary> DeployImageCompleted </summary>
        DeployImageCompleted = 347,
        /// <summary> DeployImageCanceled </summary>
        DeployImageCanceled = 348,
        /// <summary> DeployImageProgress </summary>
        DeployImageProgress = 349,

        /// <summary> UpgradeNotStartedYet </summary>
        UpgradeNotStartedYet = 350,

        /// <summary> ELMText </summary>
        ELMText = 351,

        /// <summary> UpgradingEnterpriseLayerManager </summary>
        UpgradingEnterpriseLayerManager = 352,

        /// <summary> TeardownDeployedDisk </summary>
        TeardownDeployedDisk = 353,

        /// <summary> UnmountDisk </summary>
        UnmountDisk = 354,

        /// <summary> ImportingOsDiskProgress </summary>
        ImportOsDiskProgress = 355,

        /// <summary>
        /// CreateAppLayerRevisionActionRequiredFinalizeFailedWithAppliactionError
        /// </summary>
        [Obsolete]
        CreateAppLayerRevisionActionRequiredFinalizeFailedWithAppliactionError = 356,

        /// <summary> CreateAppLayerRevisionActionRequiredFinalizeApplicationError </summary>
        CreateAppLayerRevisionActionRequiredFinalizeApplicationError = 357,

        /// <summary> CreateLayerRevisionActionRequiredFinalizeBlockedSingleOnVm </summary>
        CreateLayerRevisionActionRequiredFinalizeBlockedSingleOnVm = 358,

        /// <summary> CreateAppLayerRevisionActionRequiredFinalizeBlockedMultipleOnVm </summary>
        CreateAppLayerRevisionActionRequiredFinalizeBlockedMultipleOnVm = 359,

        /// <summary> CreateAppLayerRevisionActionRequiredFinalizeApplicationErrorOnVm </summary>
        CreateAppLayerRevisionActionRequiredFinalizeApplicationErrorOnVm = 360,

        /// <summary> CreateAppLayerRevisionActionRequiredFinalizeFailedOnVm </summary>
        CreateAppLayerRevisionActionRequiredFinalizeFailedOnVm = 361,

        /// <summary> ConvertVirtualDisk </summary>
        ConvertVirtualDisk = 362,

        /// <summary> RecipeProgress </summary>
        RecipeProgress = 363,

        /// <summary> FileShareConnectorUnknownStateStatus </summary>
        FileShareConnectorUnknownStateStatus = 364,
        /// <summary> FileShareConnectorCopyStatus </summary>
        FileShareConnectorCopyStatus = 365,
        /// <summary> FileShareConnectorCanceledStatus </summary>
        FileShareConnectorCanceledStatus = 366,
        /// <summary> FileShareConnectorCancellingStatus </summary>
        FileShareConnectorCancellingStatus = 367,
        /// <summary> FileShareConnectorDoneStatus </summary>
        FileShareConnectorDoneStatus = 368,
        /// <summary> FileShareConnectorFailedStatus </summary>
        FileShareConnectorFailedStatus = 369,
        /// <summary> FileShareConnectorTeardownRunningStatus </summary>
        FileShareConnectorTeardownRunningStatus = 370,
        /// <summary> FileShareConnectorTeardownDoneStatus </summary>
        FileShareConnectorTeardownDoneStatus = 371,
        /// <summary> FileShareConnectorTeardownFailedStatus </summary>
        FileShareConnectorTeardownFailedStatus = 372,
        /// <summary> FileShareConnectorUnknownStatus </summary>
        FileShareConnectorUnknownStatus = 373,
        /// <summary> FileShareConnectorResumeErrorStatus </summary>
        FileShareConnectorResumeErrorStatus = 374,
        /// <summary> FileShareConnectorThreadDiedStatus </summary>
        FileShareConnectorThreadDiedStatus = 375,
        /// <summary> FileShareConnectorGenericCancelStatus </summary>
        FileShareConnectorGenericCancelStatus = 376,

        /// <summary> GetFileInfo </summary>
        GetFileInfo = 377,

        /// <summary> FileShareConnectorTeardownCanceledStatus </summary>
        FileShareConnectorTeardownCanceledStatus = 378,

        /// <summary> SyncRevisionsToShareWorkTicketDescription </summary>
        SyncRevisionsToShareWorkTicketDescription = 379,

        /// <summary> RenameFile </summary>
        RenameFile = 380,

        /// <summary> SyncLayerRevisionSent </summary>
        SyncLayerRevisionSent = 381,

        /// <summary> SyncLayerRevisionCanceled </summary>
        SyncLayerRevisionCanceled = 382,

        /// <summary> SyncLayerRevisionCompleted </summary>
        SyncLayerRevisionCompleted = 383,

        /// <summary>Syncing ⟦0⟧ layer revisions. Copied ⟦1⟧ of ⟦2⟧ files, ⟦3⟧ of ⟦4⟧ total.</summary>
        SyncLayerRevisionProgress = 384,

        /// <summary> DeleteLayerRevisionFromShareSent </summary>
        DeleteLayerRevisionFromShareSent = 385,

        /// <summary> CreateLayerRevisionDoneWithTeardownError </summary>
        CreateLayerRevisionDoneWithTeardownError = 386,

        /// <summary> LayeringServiceText </summary>
        LayeringServiceText = 387,

        /// <summary> ExpandingStorage </summary>
        ExpandingStorage = 388,

        /// <summary> AddingDiskToLocalStorage </summary>
        AddingDiskToLocalStorage = 389,

        /// <summary> ExpandStorageMessageSent </summary>
        ExpandStorageMessageSent = 390,

        /// <summary> ExpandStorageCanceled </summary>
        ExpandStorageCanceled = 391,

        /// <summary> ExpandStorageComplete </summary>
        ExpandStorageComplete = 392,

        /// <summary> DuplicatingOsLayerRevision </summary>
        DuplicatingOsLayerRevision = 393,

        /// <summary> ResizePartition </summary>
        ResizePartition = 394,

        /// <summary> ResizeDisk </summary>
        ResizeDisk = 395,

        /// <summary> GetAgentLogs </summary>
        GetAgentLogs = 396,

        /// <summary> DeleteRevisionsFromShareWorkTicketDescription </summary>
        DeleteRevisionsFromShareWorkTicketDescription = 397,

        /// <summary> DeleteSpecificRevisionFromShareWorkTicketDescription </summary>
        DeleteSpecificRevisionFromShareWorkTicketDescription = 398,

        /// <summary> PublishImageMultipleWorkTicketDescription </summary>
        PublishImageMultipleWorkTicketDescription = 399,

        /// <summary>ANALYZING ⟦0⟧ layer revisions</summary>
        AnalyzingLayerRevisionsWorkTicketDescription = 400,
        /// <summary>SentLayerRevisionAnalysisRequest</summary>
        CpAnalyzeLayerRevisionMessageSent = 401,
        /// <summary>AnalyzeLayerRevisionSucceeded</summary>
        AnalyzeLayerRevisionSucceeded = 402,
        /// <summary>AnalyzeLayerRevisionFailed</summary>
        AnalyzeLayerRevisionFailed = 403,
        /// <summary>AnalyzeLayerRevisionCanceled</summary>
        AnalyzeLayerRevisionCanceled = 404,
        /// <summary>CreateLayerRevisionCompletedFailedRules</summary>
        CreateLayerRevisionCompletedFailedRules = 405,
        /// <summary>CreateLayerRevisionCompletedAnalysisFailed</summary>
        CreateLayerRevisionCompletedAnalysisFailed = 406,
        /// <summary>CreateLayerRevisionOneDiskActionRequired</summary>
        CreateLayerRevisionOneDiskActionRequired = 407,
        /// <summary>CreateLayerRevisionTwoDiskActionRequired</summary>
        CreateLayerRevisionTwoDiskActionRequired = 408,

		/// <summary>Elastic Assignments</summary>
		ElasticShareFileType_Assignments = 409,
        /// <summary>SyncElasticShareFile</summary>
        SyncElasticShareFile = 410,
        /// <summary>Elastic Layers</summary>
        ElasticShareFileType_Layers = 411,
        /// <summary>Assignment and cluster synchronization complete.</summary>
        SyncElasticAssignmentsComplete = 412,
        /// <summary>Elastic Machine Associations</summary>
        ElasticShareFileType_MachineAssociations = 413,
        /// <summary>ListResIdCommaWithAnd</summary>
        ListResIdCommaWithAnd = 414,
        /// <summary>SyncElasticShareFilesToShares</summary>
        SyncElasticShareFilesToShares = 415,
        /// <summary>GenericItem</summary>
        GenericItem = 416,
        /// <summary>LayerRevision</summary>
        LayerRevision = 417,
        /// <summary>Layer</summary>
        Layer = 418,

        /// <summary>DeployCachedPackagingMachineSent</summary>
        DeployCachedPackagingMachineSent = 419,
        /// <summary>Elastic Shares</summary>
        ElasticShareFileType_Shares = 420,
        /// <summary>Elastic ShareAssignments</summary>
        ElasticShareFileType_ShareAssignments = 421,

        /// <summary> ExtractUpgradeMedia </summary>
        ExtractUpgradeMedia = 422,

        /// <summary> ExtractUpgradeMediaPercent </summary>
        ExtractUpgradeMediaPercent = 423,

        /// <summary> DownloadUpgradeMediaPercentComplete </summary>
        DownloadUpgradeMediaPercentComplete =  424,

        /// <summary> DownloadUpgradeHashChecking </summary>
        DownloadedUpgradeMediaHashChecking = 425,

        /// <summary> MarkUpgradeAvailable </summary>
        MarkUpgradeAvailable = 426,

        /// <summary> DownloadUpgradeComplete </summary>
        DownloadUpgradeComplete = 427,

        /// <summary> DownloadUpgradeWorkTicketDescription </summary>
        DownloadUpgradeWorkTicketDescription = 428,

        /// <summary> DownloadUpgradeMedia </summary>
        DownloadUpgradeMedia = 429,

        /// <summary>TaskStatusProgress</summary>
        CpTaskStatusExportProgress = 430,

        /// <summary> ExportLayerRevisions </summary>
        ExportLayerRevisions = 431,
        /// <summary> ExportLayerRevisionCanceled </summary>
        ExportLayerRevisionCanceled = 432,
        /// <summary> ExportLayerRevisionComplete </summary>
        ExportLayerRevisionComplete = 433,

        /// <summary> ImportLayerRevisionCanceled </summary>
        ImportLayerRevisionCanceled = 434,
        /// <summary> ImportLayerRevisionComplete </summary>
        ImportLayerRevisionComplete = 435,
        /// <summary> ImportLayerRevision </summary>
        ImportLayerRevisions = 436,

        /// <summary>TaskStatusProgress</summary>
        CpTaskStatusImportProgress = 437,

        /// <summary>ImportLayerRevisionPending</summary>
        ImportLayerRevisionPending = 438,
        
        /// <summary>ImportLayerRevisionChildCanceled</summary>
        ImportLayerRevisionChildCanceled = 439,

        /// <summary>ImportLayerRevisionChildFailed</summary>
        ImportLayerRevisionChildFailed = 440,

        /// <summary>"Creating the customer usage upload file..."</summary>
        [Obsolete]
        CreateCustomerUsageUploadFilePercent = 441,
        /// <summary>
        /// Unlike the id just above it, this value carries no Obsolete attribute, so it compiles
        /// without warnings. The number 442 is written out explicitly, like every member here,
        /// because the numbers must stay stable. Inserting or reordering members never shifts it.
        /// Changing the literal would make any stored or transmitted 442 resolve to a different
        /// text.
        /// </summary>
        CreateCustomerUsageUploadFile = 442,

        /// <summary>"Reporting Customer Usage"</summary>
        [Obsolete]
        ReportCustomerUsage = 443,

        /// <summary>"Gathering Ceip Data"</summary>
        [Obsolete]
        GatherAndExportCeipData = 444,
        /// <summary>
        /// This id stays usable while its neighbours 444 and 446 are marked Obsolete. Those
        /// obsolete values keep their slots rather than being removed, so no later number has to
        /// move. A new message should take a fresh number after the highest one in use, not one of
        /// these slots.
        /// </summary>
        GatherCeipData = 445,

        /// <summary>"Exporting Ceip Data"</summary>
        [Obsolete]
        ExportCeipData = 446,

        /// <summary>"Reporting Ceip Data"</summary>
        ReportCeipData = 447,

        /// <summary>"Creating Ceip upload file"</summary>
        CreateCeipUploadFilePercent = 448,

        /// <summary> GatherCeipDataProgress </summary>
        GatherCeipDataProgress = 449,

        /// <summary>"Uploading the Ceip Data file..."</summary>
        UploadCeipFile = 450,

        /// <summary>"Uploading the Ceip data file ⟦0⟧ (⟦1⟧%)..."</summary>
        UploadCeipFilePercent = 451,

        /// <summary> SyncWithCloudAppLayeringSeviceDescription </summary>
        [Obsolete]
        SyncWithCloudAppLayeringSeviceDescription = 452,

        /// <summary> SyncLayerToCloudDescription </summary>
        JobSetp_SyncLayerToCloud = 453,

        /// <summary> SyncWithCloudAppLayeringSeviceCompleted </summary>
        [Obsolete]
        SyncWithCloudAppLayeringSeviceCompleted = 454,

        /// <summary> SyncWithCloudAppLayeringSeviceCanceled </summary>
        [Obsolete]
        SyncWithCloudAppLayeringSeviceCanceled = 455,

        /// <summary> UpgradeCopyMediaProgress </summary>
        UpgradeCopyMediaProgress = 456,

        /// <summary> SyncWithCloudAppLayeringSeviceStarted </summary>
        [Obsolete]
        SyncWithCloudAppLayeringSeviceStarted = 457,

        /// <summary> Syncing elastic shares to share. </summary>
        SyncElasticLayersWithRemoteShare = 458,

        /// <summary> Created cached market layer. </summary>
        CreateCachedLayerCompleted = 459,
        
        /// <summary> CreateCachedLayer </summary>
        CreateCachedLayer = 460,

        /// <summary> Cached layer already in market. </summary>
        LayerRevisionAlreadyInCache = 461,

        /// <summary> Cached layer pending prereq upload</summary>
        PendingPreReqUpload = 462,

        /// <summary> Cached layer pending prereq creation</summary>
        PendingPreReqCreation = 463,

        /// <summary> Cached layer clone complete</summary>
        CloneAppLayerCompleted = 464,

        /// <summary> Cached layer clone</summary>
        CloneAppLayer = 465,

        /// <summary> Cached layer repair block progress</summary>
        SyncLayerRepairDataProgress = 466,

        /// <summary> Cached layer repair complete</summary>
        SyncLayerRepairDataCompleted = 467,

        /// <summary> Cached layer repair</summary>
        SyncLayerRepairDataSent = 468,

        /// <summary> Cached layer repair cancelled</summary>
        SyncLayerRepairDataCancelled = 469,

        /// <summary> Cached layer repair failed</summary>
        [Obsolete]
        SyncLayerRepairDataFailed = 470,

        /// <summary> "Importing Files" </summary>
        ImportFiles = 471,

        /// <summary> "File Assembly" </summary>
        FileAssembly = 472,

        /// <summary> "Copy Partition By NTFS Clone" </summary>
        CopyPartitionByNtfsClone = 473,

        /// <summary> "Format" </summary>
        FormatVolume = 474,

        /// <summary> "Driver Store Merge" </summary>
        DriverStoreMerge = 475,

        /// <summary> "Create Volume" </summary>
        CreateVolume = 476,

        /// <summary> "Oem Driver Conflict Manager" </summary>
        OemDriverConflictManager = 477,

        /// <summary> "Registry Assembly" </summary>
        RegistryAssembly = 478,

        /// <summary> "Prepare Disk For Packaging Machine" </summary>
        PrepareLayerForBic = 479,

        /// <summary> "Shrink Volume" </summary>
        ShrinkVolume = 480,

        /// <summary> "Fixup For Packaging Machine" </summary>
        FixupForPackagingMachine = 481,

        /// <summary> "Analyze Elastic Layerability" </summary>
        AnalyzeElasticLayerability = 482,

        /// <summary> "CreatingAmi" </summary>
        CreatingAmi = 483,

        /// <summary> "CreatingAmiSnapProgress" </summary>
        CreatingAmiSnapProgress = 484,

        /// <summary> "CreatingAmiSnapComplete" </summary>
        CreatingAmiSnapComplete = 485,

        /// <summary> "WaitingForCeService" </summary>
        WaitingForCeService = 486,

        /// <summary> "WaitingForCeAddress" </summary>
        WaitingForCeAddress = 487,

        /// <summary> "PublishImageAsVmComplete" </summary>
        PublishImageAsVmComplete = 488,

        /// <summary> "ExportRecipe" </summary>
        ExportRecipe = 489,

        /// <summary> "DetachDisk" </summary>
        DetachDisk = 490,

        /// <summary> "WriteImageInfo" </summary>
        WriteImageInfo = 491,

        /// <summary> "DeployImageToPlatform" </summary>
        DeployImageToPlatform = 492,

        /// <summary> "GetPartitionInformation" </summary>
        GetPartitionInformation = 493,

        /// <summary> "GetVolumeBootSectorInformation" </summary>
        GetVolumeBootSectorInformation = 494,

        /// <summary> "SetVolumeBootSectorInformation" </summary>
        SetVolumeBootSectorInformation = 495,

        /// <summary> "CreateLayerRevisionActionRequiredInstallSoftware" </summary>
        CreateLayerRevisionActionRequiredInstallSoftware = 496,

        /// <summary> "ConnectLayerRepository" </summary>
        ConnectLayerRepository = 497,

        /// <summary> "PrepareLayerRepository" </summary>
        PrepareLayerRepository = 498,

        /// <summary> "CreateCachedLayerRevisionSent" </summary>
        CreateCachedLayerRevisionSent = 499,

        /// <summary> "ConnectorStatusMessage" </summary>
        ConnectorStatusMessage = 500,

        /// <summary> "Ce Created With Address" </summary>
        CeCreatedWithAddress = 501,

        /// <summary> "Uploading CE Boot Image..." </summary>
        UploadingCompositingEngineBootImage = 502,

        /// <summary> "Uploading CE Boot Image Complete" </summary>
        UploadingCompositingEngineBootImageComplete = 503,

        /// <summary> "CreateCachedItem" </summary>
        CreateCachedItem = 504,

        /// <summary> "ItemAlreadyInCache" </summary>
        ItemAlreadyInCache = 505,

        /// <summary> "PendingCompositingEngineBootImageUpload" </summary>
        PendingCompositingEngineBootImageUpload = 506,

        /// <summary> "CopyDiskProgress" </summary>
        CopyDiskProgress = 507,

        /// <summary> "PreparingVolumes" </summary>
        PreparingVolumes = 508,

        /// <summary> "DeployingCompositingEngine" </summary>
        DeployingCompositingEngine = 509,

        /// <summary> "WaitingForCompositingEngineStartup" </summary>
        WaitingForCompositingEngineStartup = 510,

        /// <summary> "StashCe" </summary>
        StashCe = 511,

        /// <summary> "DeployCompositingEngineProgress" </summary>
        DeployCompositingEngineProgress = 512,

        /// <summary> "DeletingCompositingEngineProgress" </summary>
        DeletingCompositingEngineProgress = 513,

        /// <summary> "DeletingCompositingEngine" </summary>
        DeletingCompositingEngine = 514,

        /// <summary> "CompositingEngineCreated" </summary>
        CompositingEngineCreated = 515,

        /// <summary> "CompressingDisk" </summary>
        CompressingDisk = 516,

        /// <summary> "CreatingImage" </summary>
        CreatingImage = 517,

        /// <summary> "DeployGcpInstanceCompleted" </summary>
        DeployGcpInstanceCompleted = 518,

        /// <summary> "DeployGcpImageCompleted" </summary>
        DeployGcpImageCompleted = 519,

        /// <summary> "StartingGcpInstance" </summary>
        StartingGcpInstance = 520,

        /// <summary> "DeployGcpImageCompletedButFailedToDeleteVm" </summary>
        DeployGcpImageCompletedButFailedToDeleteVm = 521,

        /// <summary> "WaitingForGcpInstanceShutdown" </summary>
        WaitingForGcpInstanceShutdown = 522,

        /// <summary> "AzureImageDeploymentCompleted" </summary>
        AzureImageDeploymentCompleted = 523,

        /// <summary> "AzureLayeredImageDeployment" </summary>
        AzureLayeredImageDeployment = 524,

        /// <summary> "AzureBootImageDeployment" </summary>
        AzureBootImageDeployment = 525,

        /// <summary> "AzureDeploymentWaitingForShutdown" </summary>
        AzureDeploymentWaitingForShutdown = 526,

        /// <summary> "RecipeDefragDiskBegin" </summary>
        DefragDiskRecipe_Begin = 527,

        /// <summary> "RecipeDefragDiskInProgress" </summary>
        DefragDiskRecipe_InProgress = 528,

        /// <summary> "RecipeDefragDiskEnd" </summary>
        DefragDiskRecipe_End = 529,

        /// <summary> "Uploading CE Boot Image(⟦0⟧%)..."</summary>
        UploadingCompositingEngineBootImageWithProgress = 530,

        /// <summary>DeployImageToPathCompleted</summary>
        DeployImageToPathCompleted = 531,

        /// <summary> "ConnectorIpAddressStatusMessage" </summary>
        ConnectorIpAddress = 532,

        /// <summary> "ConnectorLinkStatusMessage" </summary>
        ConnectorLink = 533,

    }
}
