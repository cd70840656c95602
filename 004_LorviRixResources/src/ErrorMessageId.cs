/*
 * Defines ErrorMessageId, a single flat enum of error identifiers covering sessions, virtual
 * machines, cache points, layers, file shares, brokers, licensing, mail and cloud platforms. No
 * member has an initializer, so each member's int value is its position in declaration order. The
 * first member, None, is 0 and the last, CaCompositeLayerFailedUseCe, is 660. The trailing numeric
 * comments record those values at intervals, and each one matches the position counted from None.
 * Members marked [System.Obsolete] stay in place, so every later member keeps its number.
 */
namespace LorviRix.Resources {
/// <summary>
/// The underlying type is int by default. Because values come only from position, a new member
/// belongs after the last one. Inserting or removing a member anywhere else renumbers every member
/// after it, so any code or data holding the number rather than the name would then map to a
/// different error.
/// </summary>
public enum ErrorMessageId {
        /// <summary>
        /// None is 0, the same value as default(ErrorMessageId). An unassigned field or a freshly
        /// allocated array of this type therefore reads as None until something sets it.
        /// </summary>
        None,
        DirectoryNotFound,
        ItemNotFound,
        VmAlreadyExists,
        InvalidSession,
        NoVmFound,
        ResourceFarmNotFound,
        CachePointNotFound,
        InvalidDataStore,
        CannotFindVmToWriteArchiveInfo,
        PermissionsViolation,
        NetworkNotFound,
        CannotFindVmToDeleteDisks,
        DataMaxSizeExceeded,
        ConnectWebException,
        SessionTimeout,
        InvalidHypervDiskId,
        /// <summary>
        /// Counting from None at 0 gives DirectoryNotFound 1, ItemNotFound 2 and so on. That makes
        /// InvalidServiceHostName the eighteenth member, at 17, which is how each trailing figure
        /// can be checked.
        /// </summary>
        InvalidServiceHostName, // 17
        HypervInvalidState,
        InfrastructureTaskCanceled,
        SystemSettingTypeMismatch,
        CannotHaveMoreThanOneOwnerForCreate,
        NoSpecifiedOwnersFound,
        HypervSystemFailure,
        JobCanceled,
        CannotFindVmToAttachDisks,
        ServiceHostDoesNotHaveAccessToDataStores,
        UnexpectedFailure, // 27
        VmShutdownFailed,
        CachePointMayExist,
        TemplateFileReadError,
        DuplicateName,
        /// <summary>
        /// DesktopJobsStillActive_Details and DesktopJobsStillActive are separate members with
        /// their own values, 32 here and 47 further down. Nothing in the enum links them beyond the
        /// shared name.
        /// </summary>
        DesktopJobsStillActive_Details,
        HostOrStorageInUse,
        MasterCachePointNotCreated,
        InvalidArgument,
        DeviceNotReady,
        UnexpectedSnapshots, // 37
        UnableToDeleteFolderWithChildren,
        MissingUEPVolume,
        CannotFindVmToGetParentFolder,
        FolderNotFoundInDataCenter,
        DesktopDeleteFailed,
        UnregisteredMA,
        OsLayerRevisionNotFound,
        FailedToCommunicateWithServer,
        DiskNotFoundOnGoldVm,
        DesktopJobsStillActive, // 47
        DirectoryJunctionNotFound,
        DataStoreHasInsufficientSpace,
        DataCenterNotFound,
        InvalidInfrastructureCredentials,
        ServiceHostNotFoundInDataCenter,
        CachePointTemplateNotFound,
        TooManyVmFound,
        UnableToShutdownVM,
        GuestToolsNotInstalled,
        CannotFindVmToUpdateDisks, // 57
        MasterCachePointExists,
        HypervAgentCommunicationError,
        NoCpsForDesktopDeployment,
        UnexpectedHypervServerFailure,
        CannotFindVmToCreateVmsdFile,
        ResourceFarmNotUnique,
        TemplateCloneWriteError,
        CannotFindVmByName,
        CannotFindVmToGetVmsdFile,
        CannotFindVmToAddDisks, // 67
        HypervAgentCommunicationTimeout,
        UploadTimedOutWithoutException,
        PercentIPercisionInvalid,
        CannotFindCpByVmId,
        InvalidStorageVolume,
        UnsupportedHypervDiskType,
        ServiceHostNotFound,
        DataStoreDoesNotExists,
        WaitForTaskAuthenticationError,
        InvalidDirectoryJunctionId, // 77
        InvalidTemplateFileFormat,
        VmNotFoundByIp,
        NotAuthenticated,
        CannotFindVmToGetArchiveInfo,
        PercentIDuplicated,
        CannotFindVmById,
        VmPowerStateIsUnknown,
        InsufficientSpaceForDesktop,
        JobWontResumeCanceling,
        StorageNotAvailableForHost, // 87
        /// <summary>
        /// Short general names such as Validation (88) and Session (106) are ordinary members like
        /// the rest. The enum gives them no wider range or special handling.
        /// </summary>
        Validation,
        UnknownServer,
        SystemSettingNotFound,
        UnableToShutdownVMStuck,
        InvalidResourceFarmId,
        InvalidInput,
        InvalidCredentials,
        InvalidHostId,
        CannotFindCpVmForNetwork,
        CannotAcquireHttpNfcLease, // 97
        NoServiceHostsForDataCenter,
        ItemsWithIdsNotFound,
        TemplateFilePathTooLong,
        TcpClientPeerConnectionClosed,
        InvalidPermissions,
        PerformTaskAuthenticationError,
        InfrastructureFailure,
        ManagementApplianceNotFound,
        Session,
        FileError, // 107
        InvalidDirectoryId,
        SessionDisconnected,
        ConnectUriFormatException,
        CannotCreateMoreThanOneDesktopPerUser,
        PercentNIsNotValid,
        InvalidTemplateId,
        NoHostsOkayFOrDesktopDeployment,
        UnableToPlaceDesktop,
        NonRalreliaSnapshots,
        MustBePoweredOffToReconfigure, // 117
        VmConfigurationFailed,
        RevisionMustBeGreaterThanZero,
        InvalidDataType,
        NamingConventionEndsWithPercent,
        FileNotFound,
        TaskNotFound,
        NoHeader,
        WorkTicketNotFound,
        NoHostAvailableForDesktopDeployment,
        InvalidCharacterAfterPercent, // 127
        JobWontResumeFailed,
        PathTooLong,
        UploadThreadNeverCompleted,
        DataStoreDoesNotExistsForHost,
        TemplateFilenameTooLong,
        DesktopCreateFailed,
        PathNotFound,
        CannotFindVmToDeleteArchiveInfo,
        ImCreateFailed,
        ImportOsFailed, // 137
        AppLayerNotFound,
        AppLayerRevisonNotFound,
        AppLayerOsLayerMismatch,
        LayerIsNotDeployable,
        CannotSetDesktopNameForMultipleDesktops,
        OsLayerNotFound,
        DesktopEditFailed,
        MaintenanceScheduleNotFound,
        CannotModifyLayersForMultipleOsLayers,
        ApplicationErrorCpTaskResult, // 147
        ApplicationErrorCpTaskResultWithDetail,
        DeleteRevisionFailed,
        ImJobsStillActive,
        ImNotFound,
        DeleteInstallMachineFailed,
        DuplicateHypervDiskId,
        PendingOperationCanceled,
        CanceledDueToDesktopoCreateCancelOrFailure,
        ImAlreadyInUse,
        /// <summary>
        /// The attribute line takes no slot of its own. ImAlreadyInUse is 156, so the obsolete
        /// member under the attribute is 157 and ImNotAssociated follows at 158.
        /// </summary>
        [System.Obsolete]
        CreateAppLayerRevisionFailed, // 157
        ImNotAssociated,
        RevisionNotFinalizable, // 159
        CamsCantFindLayer,
        CannotGetBrokerCollections, // 161
        BrokerAgentCommunicationError,
        CannotCreateCollection,
        BrokerAgentCommunicationTimeout,
        CannotGetBrokerCollection,
        UnableToDeleteBrokerInUse, // 166
        CertificateErrors,
        ConnectionFailure,
        AuthenticationFailed,
        BaseDNNotFound,
        ItemIsNotUnique,
        UnexpectedItemType,
        ResultsSetTooLarge,
        TrackerNotFound,
        OsLayerMismatch,
        UpgradeInProgress, // 176
        VmIsPoweredOn,
        VmIsPoweredOff,
        FailedVmShutdown,
        FailedVmPowerOn,
        FailedSetVmPowerState,
        VmIsPaused,
        LayerWorkTicketConflict,
        CopyFileFailed,
        CreateLayerRevisionFailed,
        CopyFileDestinationExsits, // 186
        CreateDiskInUse,
        HypervInvalidParameter,
        CreateDiskFailed,
        CannotGetHyperVisorHosts,
        PelbenorPoolCannotGetPool,
        PelbenorPoolCannotAssignDesktopToUser,
        UnableToDeleteIconInUse,
        PelbenorPoolCannotAddDesktop,
        PelbenorPoolCannotRemoveDesktopAssignment, // 195
        CannotGiveUserPoolAccess,
        PelbenorPoolCannotCreatePool,
        PelbenorPoolCannotAddUser,
        InvalidVersionFormat,
        NoUpgradeMedia,
        InvalidUpgradeMedia,
        ApplianceUpgradeInProgress,
        ApplianceNotUpgradeable,
        UnableToUpdateProviderFile,
        FailureExecutingUpgrade, // 205
        WorkTicketNotCancelable,
        UpgradeCachePointFailed,
        MaSoleJobFailure,
        NoFilePermission,
        BrokerRegistration, // 210
        OnlyOneInstanceOfThisJobCanBeExecuted,
        TooManyVirtualSwitchFound,
        GatherDiagCachePointFailed,
        HypervAgentCompatibilityError,
        FailedToConnectToManagementAppliance,
        TemplateCloneDirectoryError,
        HypervNoVirtualMachineManagementService,
        HypervNoImageManagementService,
        NoVirtualSwitchFound,
        DuplicateMaintenanceWindows,
        InternalLdapFailure,
        NoMaintenanceWindows, // 222
        CannotDeleteSystemMaintSchedule,
        DirectoryAlreadyExists,
        CannotChangeDefaultMaintScheduleSetting,
        HyperVCpTemplateDeployFailure,
        HypervSyntheticDiskInUse,
        CertificateDoesNotHaveAPrivateKey, // 228
        DesktopRestartFailed,
        DesktopShutdownFailed,
        DesktopShutdownFailedBusy,
        DesktopRestartFailedBusy,
        JobCanceledByDeleteDesktop,
        DeleteCanceledByRunningDelete,
        CannotDeleteMCP,
        DesktopSetPersistenceFailed,
        FailedToPlaceDesktop,
        InvalidWorkTicketArgument, // 238
        InvalidOrMissingCamsResult,
        CannotCancelCpTask,
        CpRenameNoVm,
        CpRenameCreating,
        VmRenameInvalidState,
        CpRenameVmNotFound,
        CannotDeleteCp_Desktops,
        CannotDeleteCp_WorkItems,
        CannotEditCachePointUpgrading,
        CannotEditCachePointDeleting, // 248
        CannotDeleteItem,
        InvalidFileType,
        /// <summary>
        /// Two obsolete members sit between live ones here: LayerCopyFailedSourceDuplicate at 251
        /// and LayerCopyFailedUnxpected at 253. Deleting either one would pull LdapItemNotFound
        /// down from 254.
        /// </summary>
        [System.Obsolete]
        LayerCopyFailedSourceDuplicate,
        CannotDeleteCloudController_HostsInUse,
        [System.Obsolete]
        LayerCopyFailedUnxpected,
        LdapItemNotFound,
        RemoteMultipleFilesFound,
        IncorrectProtocolVersionSpecified,
        RemoteFileNotFound,
        LayerCopyFailedToCreateDirectory,
        InvalidFileName, // 259
        [System.Obsolete]
        RemoteAgentFailed,
        AddressInUse,
        ServerIsBusy,
        InvalidFilePath,
        RemoteCopyFileFailed,
        PelbenorPoolUpdateFailed,
        IncorrectNumberOfBytesReceived,
        BrokerUpdatePoolFailed,
        LayerCopyFailedSourceMissing,
        VmNameAlreadyInUse, // 269
        RemoteAgentUnavailable,
        ServerIsNotAcceptingRequests,
        InvalidNetwork,
        UnableToDeleteDirectoryJunctionInUse,
        /// <summary>
        /// UnableToDeleteDirectoryJunctionInUse (273) stays live, while the two more specific
        /// variants under it, at 274 and 275, are obsolete. CannotDeleteLayerRevision keeps 276
        /// only because both variants are still declared.
        /// </summary>
        [System.Obsolete]
        UnableToDeleteDirectoryJunctionInUseCollection,
        [System.Obsolete]
        UnableToDeleteDirectoryJunctionInUseDesktop,
        CannotDeleteLayerRevision,
        FailedToReconfigureNetwork,
        NoUsableStorage,
        PelbenorPoolDoesNotExist, // 279
        LayerCopyFailed,
        NoCpsForLayerRevisionDelete,
        DiskAttachDetachSilentlyFailed,
        PowershellSecException,
        BrokerAddressAlreadyExists,
        QueryNotImplemented,
        CommandNotImplemented,
        PowershellException,
        RemoteFileCopyReadException,
        GoldVmNotFound,
        TemplateCopyFailedInvalid,
        TemplateCopyFailedToCreateDirectory,
        TemplateCopyFailed,
        TemplateCopyFailedSourceMissing,
        CannotDeleteInvalidTemplate,
        InvalidTemplate,
        MultipleFoldersFoundDuringCleanup,
        XenBrokerApiError,
        CannotChangeBrokerType,
        ValueToLong,
        [System.Obsolete]
        FailedToGetXenGroup,
        DeleteCatalogWithDesktops, // 301
        DirectoryNotEmpty,
        /// <summary>
        /// Three obsolete members in this stretch hold values: CannotEditLayer at 303,
        /// LayerNameCannotBeBlank_Details at 304 and LayerNameCannotBeBlank at 305. They keep
        /// SnapshotDidNotGetDestroyed at 306.
        /// </summary>
        [System.Obsolete]
        CannotEditLayer,
        [System.Obsolete]
        LayerNameCannotBeBlank_Details,
        [System.Obsolete]
        LayerNameCannotBeBlank,
        SnapshotDidNotGetDestroyed,
        CannotFindHostInScvmmForXen,
        [System.Obsolete]
        CannotGetScvmmIdForVm,
        LocationOfTheVmNotKnown,
        [System.Obsolete]
        CannotLocakXenHypervisorConnection,
        [System.Obsolete]
        XenDesktopNotFound, // 311
        FailedToConnectToScvmm,
        [System.Obsolete]
        XenCollectionDuplicateName,
        XenDesktopGroupNotFound,
        CannotGetBrokerDesktopInfo,
        CannotDeleteCollection_Desktops,
        IncompatibleError,
        CachePointDoesNotSupportFeature,
        MissingDesktopsForEdit,
        LicenseNumberOfDesktopsExceeded,
        /// <summary>
        /// The License members run contiguously from 321 to 330 only because they are declared
        /// together. Code that needs to test for "any license error" would have to list them, since
        /// the enum defines no range for them.
        /// </summary>
        LicenseInvalidUnsupportedSignatureVersion, // 321
        LicenseInvalidSignature,
        LicenseInvalidMissingElement,
        LicenseInvalidEmpty,
        LicenseInvalidNoLicense,
        LicenseExpired,
        LicenseInvalidIntegerValue,
        LicenseInvalidSignatureVersionAttribute,
        LicenseInvalidParseError,
        LicenseInvalidDateValue,
        /// <summary>
        /// HammerCancel is 331 and obsolete. ForceCancelFailure after it is 332.
        /// </summary>
        [System.Obsolete]
        HammerCancel, // 331
        ForceCancelFailure,
        HypervAgentEndpointException,
        [System.Obsolete]
        HypervAgentAuthenticationFailed,
        CpTemplateUnsupported,
        AgentVersionTooOld,
        HostInfrastructureIdChanged,
        ApacheKeyNotFoundInFile,
        ApacheMissingPreview,
        ApacheMismatchFingerprint,
        ApacheMissingPrivateKey, // 341
        ApacheParseError,
        ApacheInvalidCertificate,
        MaCommunicationsDown,
        TooManySnapshots,
        InvalidDirectoryJunctionParent,
        InvalidCollBrokerPair,
        /// <summary>
        /// The SendMail members start here at 347. SendMailSSLRequired in the middle is obsolete at
        /// 351, so the run ends with SendMailConnectionTimeout at 355. SendMailTLSRequired is
        /// declared much later at 616 and is not part of this run.
        /// </summary>
        SendMailInvalidServer,
        SendMailClientConnectDenied,
        SendMailGeneralError,
        [System.Obsolete]
        SendMailSSLRequired,
        SendMailInvalidRecipient,
        SendMailInvalidCredentials,
        SendMailConfigIncomplete,
        SendMailConnectionTimeout, // 355
        UnrecognizedHypervDiskType,
        HomeApiConnectionFailure,
        HomeApiError,
        FileUploadError,
        FailedVmSuspend,
        CannotChangeCollectionType,
        UnexpectedAzureFailure,
        OperationTimeout,
        AzureAuthenticationFailed,
        NoDeviceForUpgradeMedia, // 365
        DiskStillAttached,
        MaNotInAzureSubscription,
        CannotFindDiskByMediaLink,
        NoFreeDiskSlots,
        VmDeleteFailed,
        SmtpGeneralFailure,
        NetBIOSNameNotFound,
        /// <summary>
        /// The Entitlement members mix obsolete and live entries: EntitlementValidationFailure
        /// (373), EntitlementValidationAllFailed (374) and EntitlementValidationSomeFailed (376)
        /// are obsolete. EntitlementValidationOneFailed (375) and EntitlementValidationManyFailed
        /// (377) are not.
        /// </summary>
        [System.Obsolete]
        EntitlementValidationFailure,
        [System.Obsolete]
        EntitlementValidationAllFailed,
        EntitlementValidationOneFailed,
        [System.Obsolete]
        EntitlementValidationSomeFailed,
        EntitlementValidationManyFailed,
        InvalidFqdn,
        ConflictingJob,
        [System.Obsolete]
        AssignNetworkLocationPartialFailure,
        DirectoryAccessError,
        NetworkStorageLocationInUseFailure,
        CommunicationError,
        CommunicationTimeout,
        CannotAcquireAzureLock,
        AzureServiceConflict, // 386
        CollectionNotFound,
        DiskUnpublishFailed,
        DiskAlreadyAttached,
        InvalidCollOSPair,
        FailureReadingUpgradeStatus,
        ExternalToolFailure,
        DiskNotFound,
        InvalidOriginatingAppliance, // 394
        AzureBadRequest,
        AzureSubscriptionPolicyLimit,
        ResourceNotFound, // 397
        ImageInWrongStorageAccount,
        AzureTaskTimeout,
        CannotDetachAzureDisk,
        AvailableHostsAreFull,
        ToomantUpgradeMedia,
        NoUpgradeMediaDisk,
        AzureBusy,
        AzureInternalError,
        FailedToSendDiagnosticsEmail,
        LayerCopyFailedWorkItem,
        DuplicateItemError,
        UnableToFindNetworkForVirtualMachine,
        CreateRemoteAppImageFailed,
        AzureBlobStillLeased,
        NoCpWithFeatureForDesktopDeployment,
        DesktopOsRevCollectionOsRevMismatch,
        CannotSpecifyMachineOsOnCreate,
        StorageAccountExists,
        MountDiskError,
        MountAfterUncleanShutdown,
        PlatformLayerOsLayerMismatch,
        PlatformLayerRevisionNotFound,
        /// <summary>
        /// GenerateUniqueVmName is obsolete at 420, while GenerateUniqueContainerName after it is
        /// live at 421.
        /// </summary>
        [System.Obsolete]
        GenerateUniqueVmName,
        GenerateUniqueContainerName,
        AzureCommunicationTimeout,
        UploadLogsFailed,
        CreateRemoteAppTemplateImageFailed,
        AzureMcpCloudServiceFull,
        PublishImageFailed, // 426
        ImageInUse,
        [System.Obsolete]
        FileShareServiceInvalidShareType,
        FileShareServiceInvalidPath,
        FileShareServiceInvalidCredentials,
        FileShareServiceFailedMountUncPath,
        FileShareServiceFailedToCreateMountPoint,
        FileShareServiceUnsupportedNfsCred,
        CreateVirtualDiskFailed,
        CreateVirtualDiskPermissionDenied,
        CreateVirtualDiskNamingConflict, // 436
        RenameDiskFailed,
        DeleteDiskFailed,
        RemoteFileShareNotFound,
        AzureFailedToDeleteObject,
        CouldNotReadVirtualDisk,
        AzureResourceGroupNotFound,
        AzureStorageContainerNotFound,
        AzureStorageAccountNotFound,
        NotEnoughDiskSpace, // 445
        /// <summary>
        /// Several Publisher members from here to 495 are obsolete, namely PublisherOperationFailed
        /// at 447, PublisherNotFound at 455 and PublisherOperationNotfound at 462. The
        /// PlatformConnector members declared after them, starting at 467, are live.
        /// </summary>
        [System.Obsolete]
        PermissionDenied,
        [System.Obsolete]
        PublisherOperationFailed,
        FileOsTypeNotFound,
        InstallDiskDoesNotExist,
        InstallDiskInvalid,
        DiskFileNotFound,
        [System.Obsolete]
        PublishInstallDiskFailed,
        LayerRevisionArgumentsNotFound,
        FinalizeDiskVolumeInvalid,
        [System.Obsolete]
        PublisherNotFound, // 455
        FailedDetachVirtualDisk,
        FailedAttachVirtualDisk,
        FailedProbeVirtualDiskPartitions,
        FailedReadVirtualDiskPartitions,
        FailedToFindBlockDevices,
        [System.Obsolete]
        PublisherOperationTimedout,
        [System.Obsolete]
        PublisherOperationNotfound,
        NotEnoughDiskSpaceShort,
        NoPartitionsOnDisk,
        FileShareServicePermissionDenied, // 465
        DirectoryPermissionDenied,
        PlatformConnectorOperationFailed,
        PlatformConnectorNotFound,
        PlatformConnectorOperationNotfound,
        PlatformConnectorOperationTimedout,
        [System.Obsolete]
        DeployPackagingDiskFailed,
        LayerIntegrityFailure,
        ImportPackagingDiskFailed,
        LayerIntegrityNotFound,
        FailedToDeleteDisk, // 475
        PlatformConnectorBadResonse,
        CantAccessDisk,
        CantAccessFile,
        FileDoesNotExist,
        ExportImageFailed,
        DeployImageFailed,
        DeletePlatformConnectorConfigurationFailed,
        FileShareNotFound,
        AttachDiskFailed,
        UpgradeAbilityBlockedDueToOutstandingTasks, // 485
        CPUpgradeAbilityNotInitted,
        CpUpgradeAbilityBlockedDueToNoCpVersionInfo,
        [System.Obsolete]
        UpgradeMediaProblem,
        CannotUpgradeToVersion,
        GuestServiceJsonInputError,
        PlatformDataMissing,
        ApplicationError,
        PlatformConnectorOperationFailedWithNoStatus,
        PlatformConnectorOperationFailedWithStatus,
        TeardownLayerRevisionFailed, // 495
        GuestServiceJsonInputMissingError,
        GuestServiceJsonInvalidInputError,
        FailedToConvertVirtualDisk,
        PlatformLayerInUseByTasks,
        AgentAuthenticationFailed,
        PowerShellSimpleError,
        PowerShellCreateSession,
        FileShareServicePermissionsIncorrect,
        UpgradeCommandFailed,
        FileOpenFailed, // 505
        ApplianceMissingLayerRepository,
        /// <summary>
        /// NotEnoughDiskLocalSpace (507, obsolete) and NotEnoughLocalDiskSpace (508) differ only in
        /// word order. They are distinct members with distinct values.
        /// </summary>
        [System.Obsolete]
        NotEnoughDiskLocalSpace,
        NotEnoughLocalDiskSpace,
        PlatformConnectorServerError,
        SyncLayerRevisionFailed,
        DeleteRevisionFromShareFailedMmf,
        DeleteRevisionFromShareFailed,
        NetworkFileShareInvalidPermissions,
        LvmGeneralFailure,
        /// <summary>
        /// The Lvm members are declared together from LvmGeneralFailure at 513 through
        /// LvmGeneralCleanupFailure at 517. DevicePartOfLvmAlready is 518.
        /// </summary>
        LvmDeviceFailedToAdd, // 515
        LvmCleanupFailure,
        LvmGeneralCleanupFailure,
        DevicePartOfLvmAlready,
        ExpandStorageFailed,
        ExpandStorageSomeFailed,
        [System.Obsolete]
        FailedToGetDiskInfo,
        FailedToGetAttachedDiskInfo,
        FailedNtfsClone,
        FailedNtfsResize,
        RegistryKeyNotFound, // 525
        TooManyConfiguredVolumes,
        PackagingDiskNeedsChkdsk,
        PackagingDiskNoSignature,
        FailedToResizePartition,
        AgentCommunicationError,
        InvalidLayerDiskTooManyVolumes,
        InvalidLayerDiskInvalidVolume,
        InvalidLayerDiskNoVolumes,
        UnexpectedInnerFailure,
        NtfsResizeNewSizeTooSmall, // 535
        InvalidLayerDiskVolumeNameFormat,
        UnableToDeleteConnectorConfigInUse,
        SyncLayerRevisionFailedToUpdateAssignments,
        ULayerLaunchFileNotFound,
        [System.Obsolete]
        ULayerUnexpectedError,
        ULayerCompositeError,
        AnalyzeLayerRevisionFailed,
        LayeringRulesJsonInvalid,
        FileOverWriteFailed,
        UseVmdkOvf, // 545
        JobStepFailure,
        RoleHasUnknownUserRight,
        CannotFindUserPrimaryGroup,
        FileShareServiceKeyExpired,
        FullyQualifiedLoginNameRequired,
        LdapConnectionFailure,
        /// <summary>
        /// Here the plain member LdapConnectionFailure (551) is live and its _Details companion
        /// (552) is obsolete. In the DesktopJobsStillActive pair both members are live.
        /// </summary>
        [System.Obsolete]
        LdapConnectionFailure_Details,
        DuplicateNamedEntity,
        ExpectedImportedUser,
        FinalizeRequiredFileNotFound, // 555
        InvalidLayerVolumeLabelFormat,
        NothingToTeardown,
        /// <summary>
        /// These file share members run from CannotDeleteDefaultFileShare at 558 to
        /// MissingFileShareIds at 567. The trailing figure on ExtraFileShareIds, 566, sits one
        /// below the end of the run.
        /// </summary>
        CannotDeleteDefaultFileShare,
        DefaultFileShareAlreadyExists,
        CannotEditFieldOfDefaultFileShare,
        DuplicateFileShareIds,
        InvalidFileShareIds,
        FileShareIdsUndefined,
        IllegalFileShareOrdering,
        FileShareNameUndefined,
        ExtraFileShareIds, // 566
        MissingFileShareIds,
        UpgradeDownloadCancelled,
        UpgradeMediaHashFailed,
        UpgradeDownloadFailed,
        ArchiveMissingUpgradeMedia,
        BuiltinAdminAccountNotFound,
        NullOrEmptyManagementConsolePassword,
        FailedToUpdateElmPassword,
        ReadOnlySystemSetting,
        ULayerStorageLocationInaccessible, // 576
        LayerInfoUnableToDetermineLogonStatus,
        ULayerCustomizableUserLayerError,
        ExportLayerFailed,
        ImportLayerFailed,
        ImportMissingOsLayer,
        ImportMissingPlatformType,
        ImportDuplicateDomainId, // 583
        ImportDomainIdMismatch,
        ImportDomainIdExists,
        ImportRevisionNumberExists,
        LayerPackageMissingFile,
        LayerPackageNotFound,
        LayerPackageCorrupt,
        SmtpSyntaxError, // 590
        /// <summary>
        /// SendMailInvalidEMailFormat (591, obsolete) and SendMailInvalidEmailFormat (592) differ
        /// only in letter case. C# identifiers are case-sensitive, so both compile as separate
        /// members. Calling ToString on 592 yields the lower-case "Email" spelling.
        /// </summary>
        [System.Obsolete]
        SendMailInvalidEMailFormat,
        SendMailInvalidEmailFormat, // 592
        CeipUploadAlreadyInProgress,
        RestApiError,
        [System.Obsolete]
        CeipUploadBadRequest,
        CeipUploadError,
        CeipUploadIncompleteError, // 597
        InvalidVersionBuildNumber,
        ConnectionLost,
        ImportExportLayerAlreadyRunning,
        FailedToSyncLayer,
        /// <summary>
        /// The Obrotro members here are all obsolete, at 602, 604, 605 and 606.
        /// FailedToSyncLayer_Details at 603 sits between them and is live.
        /// </summary>
        [System.Obsolete]
        ObrotroCloudSettingMissing,
        FailedToSyncLayer_Details,
        [System.Obsolete]
        ObrotroCloudSettingMissing_Details, // 604
        [System.Obsolete]
        ObrotroCloudConnectFailed,
        [System.Obsolete]
        ObrotroCloudSyncLayerFailed,
        FileShareServiceHostNotFound,
        FileShareServiceAddressNotFound,
        FileShareServiceNoSuchFileOrDir, // 609
        ConnectorCachedLayerNotFound,
        ActiveWorkItemForConnectorCachedLayerNotFound,
        FailedToAddCachedLayer,
        RegisteredTaskTimeout,
        /// <summary>
        /// AgentConnectionFailure is obsolete at 614. SyncLayerRepairDataFailed stays at 615
        /// because the obsolete member still holds its slot.
        /// </summary>
        [System.Obsolete]
        AgentConnectionFailure,
        SyncLayerRepairDataFailed,
        SendMailTLSRequired,
        GenericMmf,
        CertificateNotFound,
        FailedAddingJwtCertificateToStore, // 619
        CompositingEngineRegisterWithElmTimeout,
        RepositoryLayerLimitExceeded,
        CompositingEnginePackagingTimeout,
        ActiveWorkItemForCachedItemNotFound,
        FailedToAddCachedCeBootImage,
        UserLayerBogusSize,
        /// <summary>
        /// CreateShortcutFailed is obsolete at 626. AssetHashFailed (631) and AssetMissing (632)
        /// below are also obsolete, with GuestAttributeNotFound at 630 between them and the earlier
        /// member.
        /// </summary>
        [System.Obsolete]
        CreateShortcutFailed,
        UnableToLocateCustomerImageRootPath,
        FileAlreadyExists,
        GcpOperationFailed, // 629
        GuestAttributeNotFound,
        [System.Obsolete]
        AssetHashFailed,
        [System.Obsolete]
        AssetMissing, // 632
        FsLogixIncorrectAltitude,
        InvalidQueryAttributeName,
        InvalidQueryAttributePhrase,
        NotUpgradeable,
        TooManyFailedLoginAttempts,
        /// <summary>
        /// AzureDeploymentsValidation is obsolete at 638, so AzureMissingManagedIdentity is 639 and
        /// AzureFailingAppRegistrationCredentials is 640.
        /// </summary>
        [System.Obsolete]
        AzureDeploymentsValidation,
        AzureMissingManagedIdentity,
        AzureFailingAppRegistrationCredentials,
        VSphereClientErrorResponse, // 641
        UnreachableServer,
        PlatformConnectorValidation,
        UserNotAuthorized,
        InvalidVmTemplate,
        XenTaskFailed,
        XenClientFailure,
        /// <summary>
        /// The Ahv members run from AhvEntityCollectionErrors at 648 to
        /// AhvInvalidTaskMissingMethodName at 656. ObsoletePlatformConnectorType at 657 is an
        /// ordinary live member despite its name, since it carries no [Obsolete] attribute.
        /// </summary>
        AhvEntityCollectionErrors,
        AhvInvalidCacheSize,
        AhvStorageContainerNotFound,
        AhvVmTemplateCannotHaveDisks, // 651
        AhvVmTemplateMustHaveNetworkCard,
        AhvVmTemplateNotFound,
        AhvInvalidCredentials,
        AhvClientErrorResponse,
        AhvInvalidTaskMissingMethodName,
        ObsoletePlatformConnectorType,
        XenHostIsNotCoordinator,
        CaCompositeLayerFailedCheckLocalSpace,
        /// <summary>
        /// This last member is 660, and the trailing comma after it is legal C#. A member appended
        /// after it would take 661. A cast of an int outside 0 to 660, such as (ErrorMessageId)661
        /// today, still compiles and runs. In that case ToString returns the digits and
        /// Enum.IsDefined returns false.
        /// </summary>
        CaCompositeLayerFailedUseCe,
    };
}
