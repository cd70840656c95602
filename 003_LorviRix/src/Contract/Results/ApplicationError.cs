/*
 * Defines error category types that hold the details of specific failures as plain settable
 * properties, with no behavior of their own. Each class derives from ErrorCategory or from another
 * category (UnexpectedFailureCategory, ItemNotFoundCategory or UserLayerErrorCategory). Properties
 * marked DataMember are carried by data-contract serialization, and most classes also carry
 * Serializable. Properties tagged MessageArgument get a numbered message slot, counted from 0
 * within the class, while DataMember properties without that tag are serialized but take no slot.
 * Categories with no properties carry no details, so the type alone tells the errors apart.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// No DataContract or DataMember here sets a Name, so serialized names are the class and
    /// property names; renaming either changes the contract that peers must match. Slots run from 0
    /// in declaration order, source path first, then reason.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TemplateCopyFailureCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string SourceFullPath { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string Reason { get; set; }
    }

    /// <summary>
    /// Two string slots: the key name at 0 and the file location at 1; either stays null if the
    /// caller never sets it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ApacheKeyNotFoundErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string KeyName { get; set; }
        [MessageArgument(1)]
        [DataMember]
        public string SslFileLocation { get; set; }
    }

    /// <summary>
    /// Has no properties, so nothing beyond the category type itself reaches the message or the
    /// serialized form.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ApacheCertificateErrorCategory : ErrorCategory
    {
    }

    /// <summary>
    /// A single free-text slot; the category adds no structure beyond that text.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ApacheInvalidCertificateErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string Message { get; set; }
    }

    /// <summary>
    /// Six string slots, 0 through 5; the first five use the same names and order as the two
    /// RemoteFileCopy categories below, which stop at slot 4.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RemoteFileCopyErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string FilePath { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string FileName { get; set; }

        [MessageArgument(2)]
        [DataMember]
        public string FileType { get; set; }

        [MessageArgument(3)]
        [DataMember]
        public string ExpectedProtocolVersion { get; set; }

        [MessageArgument(4)]
        [DataMember]
        public string RemoteServerAddress { get; set; }

        /// <summary>
        /// Slot 5 appears only in this RemoteFileCopy category; the busy and invalid-request
        /// variants have no equivalent.
        /// </summary>
        [MessageArgument(5)]
        [DataMember]
        public string SystemMessage { get; set; }
    }

    /// <summary>
    /// Same five members in the same slot order as the general copy error, minus the system
    /// message, so only the type marks the server-busy case.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RemoteFileCopyServerBusyCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string FilePath { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string FileName { get; set; }

        [MessageArgument(2)]
        [DataMember]
        public string FileType { get; set; }

        [MessageArgument(3)]
        [DataMember]
        public string ExpectedProtocolVersion { get; set; }

        [MessageArgument(4)]
        [DataMember]
        public string RemoteServerAddress { get; set; }
    }

    /// <summary>
    /// Member for member identical to the server-busy category; the two differ only by type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RemoteFileCopyInvalidRequestCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string FilePath { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string FileName { get; set; }

        [MessageArgument(2)]
        [DataMember]
        public string FileType { get; set; }

        [MessageArgument(3)]
        [DataMember]
        public string ExpectedProtocolVersion { get; set; }

        [MessageArgument(4)]
        [DataMember]
        public string RemoteServerAddress { get; set; }
    }

    /// <summary>
    /// Host name is a string, but the two members after it are typed as object.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CannotFindNetworkCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string HostName { get; set; }

        /// <summary>
        /// Because this is typed as object, the runtime value must be a type the data-contract
        /// serializer can resolve, such as a primitive or a registered known type, or serialization
        /// fails.
        /// </summary>
        [MessageArgument(1)]
        [DataMember]
        public object DesktopName { get; set; }

        [MessageArgument(2)]
        [DataMember]
        public object NetworkName { get; set; }
    }

    /// <summary>
    /// Holds the request as one string in slot 0.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RequestNotImplementedErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string Request { get; set; }
    }

    /// <summary>
    /// Pairs the file path at slot 0 with a free-text reason at slot 1.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RemoteCopyFileIoCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string FilePath { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string Reason { get; set; }
    }

    /// <summary>
    /// The folders travel as one string rather than a list, so any joining of several names happens
    /// before assignment.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MultipleFoldersFoundDuringCleanupCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string Folders { get; set; }
    }

    /// <summary>
    /// Both the broker name and the desktop id are strings, so no numeric parsing is implied by
    /// this type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class XenDesktopNotFoundCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string BrokerName { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string BrokerDesktopId { get; set; }
    }

    /// <summary>
    /// Cache points take slot 0 ahead of the feature at slot 1, so message text must use that
    /// order.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UnsupportedFeatureCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string CachePoints { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string Feature { get; set; }
    }

    /// <summary>
    /// Both versions are plain strings; nothing here parses or compares them, so any too-old check
    /// happens before this category is built.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AgentVersionTooOldCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string AgentVersion { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string MAVersion { get; set; }
    }

    /// <summary>
    /// The error code is held as a string, unlike the int codes in the mount and external-tool
    /// categories.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HomeApiCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string ErrorCode { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string Method { get; set; }
    }

    /// <summary>
    /// The period is free text, unlike TimeoutErrorCategory, which holds a typed TimeSpan.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OperationTimedoutCatagory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string TimePeriod { get; set; }
    }

    /// <summary>
    /// One string slot serves for either a disk name or a file path, with no field saying which.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UnableToFindDiskCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string DiskNameOrFilepath { get; set; }
    }

    /// <summary>
    /// One descriptive string at slot 0.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AzureConflictCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string ConflictDescription { get; set; }
    }

    /// <summary>
    /// Azure BadRequest is mostly used when removing Azure resources are not in the correct state to be removed. 
    /// ie: Azure VM is not deleted and we attempt to remove resource groups and the likes.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AzureBadRequestCategory : ErrorCategory
    {
        /// <summary>
        /// The member name keeps its triple-s spelling, and since DataMember sets no Name, the
        /// serialized element uses that spelling too.
        /// </summary>
        [MessageArgument(0)]
        [DataMember]
        public string ErrorMesssage { get; set; }
    }

    /// <summary>
    /// This member has DataMember but no MessageArgument, so it is serialized yet fills no message
    /// slot.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AzureSubscriptionPolicyLimitCategory : ErrorCategory
    {
        [DataMember]
        public string ErrorMesssage { get; set; }
    }


    /// <summary>
    /// Adds no members; it inherits everything from UnexpectedFailureCategory and differs only by
    /// type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UnexpectedAzureFailureCategory : UnexpectedFailureCategory
    {
    }

    /// <summary>
    /// Names the VM in slot 0.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoFreeDisksCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string VmName { get; set; }
    }

    /// <summary>
    /// Counts at slots 0 and 1 are ints, so an unset count reads as 0 and cannot be told apart from
    /// an explicit zero.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EntitlementValidationFailedCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public int FailedCount { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public int TotalCount { get; set; }

        [MessageArgument(2)]
        [DataMember]
        public string ServerName { get; set; }

        [MessageArgument(3)]
        [DataMember]
        public string UserList { get; set; }

        /// <summary>
        /// Serialized with the category but has no slot; it stays null unless assigned.
        /// </summary>
        [DataMember]
        public List<Entitlement> InvalidUsers { get; set; }
    }

    [Serializable]
    [DataContract]
    public class NetworkLocationErrorCategory : ErrorCategory
    {
        /// <summary>
        /// This is the only member of the class that carries a message slot.
        /// </summary>
        [MessageArgument(0)]
        [DataMember]
        public string FailedStorageDeletes { get; set; }

        /// <summary>
        /// The three lists below have no slots; each is null until assigned, and data-contract
        /// serialization writes a null list as a nil element rather than an empty one.
        /// </summary>
        [DataMember]
        public List<string> FailedAssignmentMissingHosts { get; set; }

        [DataMember]
        public List<string> FailedAssignmentAdds { get; set; }

        [DataMember]
        public List<string> FailedAssignmentRemoves { get; set; }
    }

    [Serializable]
    [DataContract]
    public class AzureLockErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string ResourceName { get; set; }
    }

    [Serializable]
    [DataContract]
    public class DiskUnpublishFailureCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string CachePointName { get; set; }
    }

    /// <summary>
    /// Represents an error that occurred when invoking an external command as if it where a shell command.
    /// </summary>
    [DataContract]
    public class ExternalToolFailure : ErrorCategory
    {
        /// <summary>
        /// Carries DataContract but not Serializable, so only data-contract serialization covers
        /// it; slots 0 through 3 are strings and slot 4 is an int.
        /// </summary>
        [MessageArgument(0)] [DataMember]
        public string Call { get; set; }
        [MessageArgument(1)] [DataMember]
        public string Args { get; set; }
        [MessageArgument(2)] [DataMember]
        public string Output { get; set; }
        [MessageArgument(3)] [DataMember]
        public string Error { get; set; }
        /// <summary>
        /// As an int this defaults to 0, so an unset code looks the same as an explicit 0.
        /// </summary>
        [MessageArgument(4)] [DataMember]
        public int ErrorCode { get; set; }
    }

    [Serializable]
    [DataContract]
    public class NtfsResizeTooSmallCategory : ErrorCategory
    {
        /// <summary>
        /// Unsigned, so a negative size cannot be stored here.
        /// </summary>
        [MessageArgument(0)]
        [DataMember]
        public ulong AttemptedResizeInGb { get; set; }
    }

    /// <summary>
    /// Image name, then expected account, then actual account, in slots 0, 1 and 2.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ImageInWrongStorageAccountCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string ImageName { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string ExpectedAccountName { get; set; }

        [MessageArgument(2)]
        [DataMember]
        public string ActualAccountName { get; set; }
    }

    /// <summary>
    /// The LUN is held as a string in slot 2, after the disk and VM names.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CannotDetachAzureDiskCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string DiskName { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string VirtualMachineName { get; set; }

        [MessageArgument(2)]
        [DataMember]
        public string DiskLun { get; set; }
    }

    /// <summary>
    /// Has no members; the type alone carries the cancellation.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CanceledCategory : ErrorCategory
    {
    }

    /// <summary>
    /// Holds the blob URL as a plain string.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AzureBlobStillLeasedCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string BlobUrl { get; set; }
    }

    /// <summary>
    /// Slot 1 is an int placed between two string slots, so message text must expect a number in
    /// the middle position.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MountDiskErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string DiskDescription { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public int ErrorCode { get; set; }

        [MessageArgument(2)]
        [DataMember]
        public string ErrorMessage { get; set; }
    }

    [Serializable]
    [DataContract]
    public class UploadLogsErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string Location { get; set; }

        /// <summary>
        /// Both obsolete members still carry DataMember and slots 1 and 2, so they stay in the
        /// serialized form and keep their positions; Obsolete only makes the compiler warn where
        /// code uses them.
        /// </summary>
        [Obsolete("This is now derived from the containing ApplicationError's InnerError property.  Do not use this.")]
        [MessageArgument(1)]
        [DataMember]
        public string InnerErrorMessage { get; set; }

        [Obsolete("This is now derived from the containing ApplicationError's InnerError property.  Do not use this.")]
        [MessageArgument(2)]
        [DataMember]
        public string InnerErrorDetails { get; set; }
    }

    /// <summary>
    /// One free-text slot for the message.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PublisherErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Only Status takes a slot; the other two members are serialized but have no slot.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LayerIntegrityFailureCategory : ErrorCategory
    {
        /// <summary>
        /// A long identifier with no slot.
        /// </summary>
        [DataMember]
        public long PackageId { get; set; }

        [MessageArgument(0)]
        [DataMember]
        public string Status { get; set; }

        /// <summary>
        /// Typed as int and carried in serialization only.
        /// </summary>
        [DataMember]
        public int BlockFinalize { get; set; }
    }

    /// <summary>
    /// One free-text slot for the connector's message.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PlatformConnectorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string ErrorMessage { get; set; }
    }

    

    /// <summary>
    /// Has no members, so the missing field is not named by this category.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RequiredFieldMissingCategory : ErrorCategory
    {
    }

    /// <summary>
    /// Current version, target version and reason occupy slots 0, 1 and 2, all as strings.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UpgradeVersionCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string CurrentVersion { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string UpgradeVersion { get; set; }

        [MessageArgument(2)]
        [DataMember]
        public string NotUpgradeableReason { get; set; }
    }

    /// <summary>
    /// Like ExternalToolFailure, this has DataContract without Serializable.
    /// </summary>
    [DataContract]
    public class PowerShellCreateSessionCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string Message { get; set; }
        /// <summary>
        /// Serialized alongside the message but has no slot.
        /// </summary>
        [DataMember]
        public string ExceptionType { get; set; }
    }

    /// <summary>
    /// Version held as a string in slot 0.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InstallationIncompleteCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string Version { get; set; }
    }

    /// <summary>
    /// The UNC path is a plain string.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NetworkFileShareInvalidPermissionsCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string UncPath { get; set; }
    }

    /// <summary>
    /// Layer name at slot 0 and an int limit at slot 1.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TooManyConfiguredVolumesCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string LayerName { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public int MaxVolumes { get; set; }
    }

    /// <summary>
    /// Role at slot 0 and right at slot 1, both strings.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RolesAndRightsErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string UserRole { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string UserRight { get; set; }
    }

    /// <summary>
    /// Adds no members; it inherits everything from ItemNotFoundCategory and differs only by type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserPrimaryGroupNotFoundCategory : ItemNotFoundCategory
    {
    }

    /// <summary>
    /// Holds one resource id string.
    /// </summary>
    [Serializable]
    [DataContract]
    public class JobStepErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string JobStepResourceId { get; set; }
    }

    /// <summary>
    /// Names the setting in slot 0.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ReadOnlySystemSettingErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string Name { get; set; }
    }

    /// <summary>
    /// Base for the four user-layer categories below; its slot 0 resource id is inherited by each
    /// of them, and they add nothing.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserLayerErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string MessageResourceId { get; set; }
    }

    /// <summary>
    /// Differs from its base only by type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserLayerLockedCategory : UserLayerErrorCategory
    {
    }

    /// <summary>
    /// Differs from its base only by type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserLayerOsDiskNotReverted : UserLayerErrorCategory
    {
    }

    /// <summary>
    /// Differs from its base only by type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserLayerRepairCategory : UserLayerErrorCategory
    {
    }
    
    /// <summary>
    /// Differs from its base only by type, inheriting the resource id slot.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DriversNotSignedCategory : UserLayerErrorCategory
    {
    }

    /// <summary>
    /// Package name at slot 0; the object at slot 1 is subject to the same known-type rule as the
    /// object members of CannotFindNetworkCategory.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvalidLayerPackageCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string Package { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public object AdditionalInfo { get; set; }
    }

    /// <summary>
    /// Status code is an int at slot 0; the next member keeps its triple-s spelling in both code
    /// and serialized name.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RestApiErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public int StatusCode { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string Messsage { get; set; }

        [MessageArgument(2)]
        [DataMember]
        public string Details { get; set; }

        [MessageArgument(3)]
        [DataMember]
        public string StatusDescription { get; set; }
    }

    /// <summary>
    /// One upload id string.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CeipUploadErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string UploadId { get; set; }
    }

    /// <summary>
    /// Has no members; the type alone identifies the conflict.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WorkTicketConflictErrorCategory : ErrorCategory
    {
    }

    /// <summary>
    /// Error code held as a string.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MmfErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string ErrorCode { get; set; }
    }

    /// <summary>
    /// Certificate name, store location and store name are all strings, so no certificate-store
    /// enums are enforced here.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CertificateNotFoundErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string CertificateName { get; set; }

        [MessageArgument(1)]
        [DataMember]
        public string StoreLocation { get; set; }

        [MessageArgument(2)]
        [DataMember]
        public string StoreName { get; set; }
    }

    [Serializable]
    [DataContract]
    public class TimeoutErrorCategory : ErrorCategory
    {
        /// <summary>
        /// Data-contract serialization writes a TimeSpan as an ISO 8601 duration; for example, 90
        /// seconds becomes PT1M30S.
        /// </summary>
        [MessageArgument(0)]
        [DataMember]
        public TimeSpan Timeout { get; set; }
    }

    /// <summary>
    /// Names the repository in slot 0.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RepositoryLimitErrorCategory : ErrorCategory
    {
        [MessageArgument(0)]
        [DataMember]
        public string Repository { get; set; }
    }
}
