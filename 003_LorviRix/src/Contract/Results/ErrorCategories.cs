using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Security;
using LorviRix.Resources;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Duplicate item category
    /// </summary>
    [Serializable]
    [DataContract]
    public class DuplicateItemCategory : ErrorCategory
    {
        /// <summary>
        /// Item type
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string ItemType { get; set; }

        /// <summary>
        /// Item name
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string ItemName { get; set; }

        /// <summary>
        /// Constructor of Duplicate item category
        /// </summary>
        public DuplicateItemCategory()
        { }

    }
    /// <summary>
    /// Template deploy failure category
    /// </summary>
    [Serializable]
    [DataContract]
    public class TemplateDeployFailureCategory : ErrorCategory
    {
        /// <summary>
        /// Virtual machine name
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string VmName { get; set; }

        /// <summary>
        /// Host
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string Host { get; set; }

        /// <summary>
        /// The path of the error
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(2)]
        public string Path { get; set; }

        /// <summary>
        /// Constructor of Template deploy failure category
        /// </summary>
        public TemplateDeployFailureCategory()
        { }

        
    }
    /// <summary>
    /// DataCenter Not Found category
    /// </summary>
    [Serializable]
    [DataContract]
    public class DataCenterNotFoundCategory : ErrorCategory
    {
        /// <summary>
        /// Id
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public object Id { get; set; }

        /// <summary>
        /// Constructor of DataCenter Not Found category
        /// </summary>
        public DataCenterNotFoundCategory()
        { }

        
    }
    /// <summary>
    /// DataStoreDoesNotExist Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class DataStoreDoesNotExistCategory : ErrorCategory
    {
        /// <summary>
        /// DataStore
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public object DataStore { get; set; }

        /// <summary>
        /// Service host
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public object ServiceHost { get; set; }

        /// <summary>
        /// Constructor of DataStoreDoesNotExist Category
        /// </summary>
        public DataStoreDoesNotExistCategory()
        { }
    }
    /// <summary>
    /// DataStoreHasInsufficentSpace Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class DataStoreHasInsufficentSpaceCategory : ErrorCategory
    {
        /// <summary>
        /// DataStore
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public object DataStore { get; set; }

        /// <summary>
        /// Constructor of DataStoreHasInsufficentSpace Category
        /// </summary>
        public DataStoreHasInsufficentSpaceCategory()
        { }
    }
    /// <summary>
    /// InsufficentSpace Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class InsufficentSpaceCategory : ErrorCategory
    {
        /// <summary>
        /// Location
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string Location { get; set; }

        /// <summary>
        /// Size in MiB
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public ulong SizeMiB { get; set; }

        /// <summary>
        /// Constructor of InsufficentSpace Category
        /// </summary>
        public InsufficentSpaceCategory()
        { }
    }
    /// <summary>
    /// Connection Failure Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class ConnectionFailureCategory : ErrorCategory
    {
        /// <summary>
        /// Host name/ip address
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string Param0 { get; set; }

        /// <summary>
        /// Constructor of Connectionfailure category
        /// </summary>
        public ConnectionFailureCategory()
        { }

    }
    /// <summary>
    /// InvalidArgument Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvalidArgumentCategory : ErrorCategory
    {
        /// <summary>
        /// Name
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string Name { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public object Value { get; set; }

        /// <summary>
        /// Constructor of InvalidArgument Category
        /// </summary>
        public InvalidArgumentCategory()
        { }
    }
    /// <summary>
    /// Invalid Data Type Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvalidDataTypeCategory : ErrorCategory
    {
        /// <summary>
        /// Original Type
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string OrgType { get; set; }

        /// <summary>
        /// New Type
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public object NewType { get; set; }

        /// <summary>
        /// Constructor of Invalid Data Type Category
        /// </summary>
        public InvalidDataTypeCategory()
        { }

       
    }
    /// <summary>
    /// Task Canceled Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskCanceledCategory : ErrorCategory
    {
        /// <summary>
        /// Task Id
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string TaskId { get; set; }

        /// <summary>
        /// Hypervisor error message
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string HvErrorMessage { get; set; }


        /// <summary>
        /// Constructor of Task Canceled Category
        /// </summary>
        public TaskCanceledCategory()
        { }

        
    }
    /// <summary>
    /// Resource Not Found Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class ResourceNotFoundCategory : ErrorCategory
    {
        /// <summary>
        /// Uri
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string Uri { get; set; }

        /// <summary>
        /// Message
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Constructor of Resource Not Found Category
        /// </summary>
        public ResourceNotFoundCategory()
        { }
    }
    /// <summary>
    /// Infrastructure Failure category
    /// </summary>
    [Serializable]
    [DataContract]
    public class InfrastructureFailureCategory : ErrorCategory
    {
        /// <summary>
        /// Hypervisor Error Message
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string Message { get; set; }

        /// <summary>
        /// Constructor of Infrastructure Failure category
        /// </summary>
        public InfrastructureFailureCategory()
        { }
    }
    /// <summary>
    /// VM Already Exists Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class VMAlreadyExistsCategory : ErrorCategory
    {
        /// <summary>
        /// Virtual Machine Name
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string VmName { get; set; }

        /// <summary>
        /// Hypervisor Error Message
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string HvErrorMessage { get; set; }

        /// <summary>
        /// Constructor of VM Already Exists Category
        /// </summary>
        public VMAlreadyExistsCategory()
        { }
    }
    /// <summary>
    /// Task Failure Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskFailureCategory : ErrorCategory
    {
        /// <summary>
        /// Message
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string Message { get; set; }

        /// <summary>
        /// Task Failure Type
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string FaultType { get; set; }

        /// <summary>
        /// Constructor of Task Failure Category
        /// </summary>
        public TaskFailureCategory()
        { }
    }
    /// <summary>
    /// Invalid Power State Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvalidPowerStateCategory : ErrorCategory
    {
        /// <summary>
        /// Virtual Machine
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string VirtualMachine { get; set; }

        /// <summary>
        /// Power State
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string PowerState { get; set; }
        /// <summary>
        /// Additional Information
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(2)]
        public string AdditionalInfo { get; set; }
      

        /// <summary>
        /// Constructor of Invalid Power State Category
        /// </summary>
        public InvalidPowerStateCategory()
        { }
    }
    /// <summary>
    /// Unable To Shutdown Vm Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class UnableToShutdownVmCategory : ErrorCategory
    {

        /// <summary>
        /// Virtual Machine
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string VirtualMachine { get; set; }

        /// <summary>
        /// Additional Information
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string AdditionalInfo { get; set; }


        /// <summary>
        /// Constructor of Unable To Shutdown Vm Category
        /// </summary>
        public UnableToShutdownVmCategory()
        { }


    }
    /// <summary>
    /// Session disconnected Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class SessionDisconnectedCategory : ErrorCategory
    {
        /// <summary>
        /// Constructor of Session disconnected Category
        /// </summary>
        public SessionDisconnectedCategory()
        { }
    }
    /// <summary>
    /// File Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class FileCategory : ErrorCategory
    {
        /// <summary>
        /// Message
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string Message { get; set; }

        /// <summary>
        /// Constructor of File Category
        /// </summary>
        public FileCategory()
        { }
    }

    /// <summary>
    /// File Not Found Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class FileNotFoundCategory : FileCategory
    {
        /// <summary>
        /// File Name
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string FileName { get; set; }

        /// <summary>
        /// Constructor of File Not Found Category
        /// </summary>
        public FileNotFoundCategory()
        { }
    }
    /// <summary>
    /// File Permission Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class FilePermissionCategory : FileCategory
    {
        /// <summary>
        /// File Name
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string FileName { get; set; }

        /// <summary>
        /// Constructor of File Permission Category
        /// </summary>
        public FilePermissionCategory()
        { }
    }
    /// <summary>
    /// GuestToolsNotInstalled Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class GuestToolsNotInstalledCategory : ErrorCategory
    {
        /// <summary>
        /// Virtual Machine Id
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string VirtualMachineId { get; set; }

        /// <summary>
        /// Constructor of GuestToolsNotInstalled Category
        /// </summary>
        public GuestToolsNotInstalledCategory()
        { }
    }
    /// <summary>
    /// Invalid DataStore Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvalidDataStoreCategory : ErrorCategory
    {
        /// <summary>
        /// Message
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string Message { get; set; }

        /// <summary>
        /// Constructor of Invalid DataStore Category
        /// </summary>
        public InvalidDataStoreCategory()
        { }
    }
    /// <summary>
    /// Invalid Snapshots Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvalidSnapshotsCategory : ErrorCategory
    {

        /// <summary>
        /// Snapshots
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string Snapshots { get; set; }

        /// <summary>
        /// Constructor of Invalid Snapshots Category
        /// </summary>
        public InvalidSnapshotsCategory()
        { }
    }
    /// <summary>
    /// Permissions violation Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class PermissionsViolationCategory : ErrorCategory
    {
        /// <summary>
        /// Required permissions
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string RequiredPermissions { get; set; }

        /// <summary>
        /// Additional Information
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string AdditionalInfo { get; set; }


        /// <summary>
        /// Constructor of Permissions violation Category
        /// </summary>
        public PermissionsViolationCategory()
        { }
    }
    /// <summary>
    /// Not Authenticated category
    /// </summary>
    [Serializable]
    [DataContract]
    public class NotAuthenticatedCategory : ErrorCategory
    {
        /// <summary>
        /// Additional Information
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// Constructor of Not Authenticated category
        /// </summary>
        public NotAuthenticatedCategory()
        { }
    }
    /// <summary>
    /// Service Host Does Not Have Access To Datastore Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class ServiceHostDoesNotHaveAccessToDatastoreCategory : ErrorCategory
    {
        /// <summary>
        /// Service host
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string ServiceHost { get; set; }

        /// <summary>
        /// Has Datastores
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string[] HasDataStores { get; set; }

        /// <summary>
        /// Missing Datastores
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string[] MissingDataStores { get; set; }

        /// <summary>
        /// Constructor of Service Host Does Not Have Access To Datastore Category
        /// </summary>
        public ServiceHostDoesNotHaveAccessToDatastoreCategory()
        { }
    }
    /// <summary>
    /// Unknown HypervisorSdk URL Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class UnknownHypervisorSdkUrlCategory : ConnectionFailureCategory
    {
        /// <summary>
        /// Hypervisor URL address
        /// </summary>
        public string Address
        {
            // Address has no storage of its own and no DataMember attribute. It reads and writes
            // the inherited Param0, so the URL reaches clients in the serialized Param0 member,
            // and the same value fills message argument 0. Message supplies argument 1.
            get
            {
                // Address and Param0 always hold the same value. Reading Address before either is
                // set returns null, and a client sees only Param0 on the wire.
                return Param0;
            } 

            // Assigning Address replaces whatever Param0 held, including a host name or IP set
            // through the ConnectionFailureCategory view of this object. The last assignment to
            // either name is the one that gets serialized and formatted.
            set
            {
                // The value passes through unchanged, null or empty included. Any check on the URL
                // must happen before this assignment, because nothing here rejects or normalizes
                // it.
                Param0 = value;
            }       
        }

        /// <summary>
        /// Error Message
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string Message { get; set; }

  

        /// <summary>
        /// Constructor of Unknown HypervisorSdk URL Category
        /// </summary>
        public UnknownHypervisorSdkUrlCategory()
        { }

        
    }
    /// <summary>
    /// VM Configuration Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class VmConfigCategory : ErrorCategory
    {
        /// <summary>
        /// Message
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string Message { get; set; }

        /// <summary>
        /// Constructor of VM Configuration Category
        /// </summary>
        public VmConfigCategory()
        { }
    }

    /// <summary>
    /// UnregisteredApplianceCategory
    /// </summary>
    [Serializable]
    [DataContract]
    public class UnregisteredApplianceCategory : ErrorCategory
    {
        /// <summary>
        /// ApplianceID
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string ApplianceID { get; set; }

        /// <summary>
        /// ApplianceAddress
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string ApplianceAddress { get; set; }

        /// <summary>
        /// AgentAddress
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(2)]
        public string AgentAddress { get; set; }

        /// <summary>
        /// Constructor of Unregistered Appliance Category
        /// </summary>
        public UnregisteredApplianceCategory()
        { }
    }

    /// <summary>
    /// File Error Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class FileErrorCategory : ErrorCategory
    {
        /// <summary>
        /// Filename
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string File { get; set; }

        /// <summary>
        /// SystemMessage that describes the failure
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string SystemMessage { get; set; }

        /// <summary>
        /// Constructor of File Error Category
        /// </summary>
        public FileErrorCategory()
        { }
    }

    /// <summary>
    /// Network share File Error Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class NetworkShareFileErrorCategory : ErrorCategory
    {
        /// <summary>
        /// UncPath that cannot be retrieved
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string UncPath { get; set; }

        /// <summary>
        /// FileName that cannot be retrieved
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string FileName { get; set; }
        /// <summary>
        /// Constructor of Network share File Error Category
        /// </summary>
        public NetworkShareFileErrorCategory()
        { }
    }

    /// <summary>
    /// Copy File Error Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class CopyFileErrorCategory : FileErrorCategory
    {
        /// <summary>
        /// Destination File
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(2)]
        public string DestinationFile { get; set; }

        /// <summary>
        /// Constructor of Copy File Error Category
        /// </summary>
        public CopyFileErrorCategory()
        { }
    }

    /// <summary>
    /// Device not ready category
    /// </summary>
    [Serializable]
    [DataContract]
    public class DeviceNotReadyCategory : ErrorCategory
    {
        /// <summary>
        /// Path that is not found on device
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string Path { get; set; }

        /// <summary>
        /// constructor of DeviceNotReadyCategory
        /// </summary>
        public DeviceNotReadyCategory()
        { }
    }

    /// <summary>
    /// Failed to place desktop Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class FailedToPlaceDesktopCategory : ErrorCategory
    {
        /// <summary>
        /// RequiredSpaceMiBs
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public int RequiredSpaceMiBs { get; set; }

        /// <summary>
        /// TotalVmSlotsRemaining
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public int TotalVmSlotsRemaining { get; set; }

        /// <summary>
        /// MachineName
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(2)]
        public string MachineName { get; set; }

        /// <summary>
        /// Constructor of Failed to place desktop Category
        /// </summary>
        public FailedToPlaceDesktopCategory()
        { }
    }

    /// <summary>
    /// NoVmSlots Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoVmSlotsCategory : ErrorCategory
    {


        /// <summary>
        /// Constructor of No Vm Slots Category
        /// </summary>
        public NoVmSlotsCategory()
        { }
    }
    /// <summary>
    /// Cannot Delete Item Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class CannotDeleteItemCategory : ErrorCategory
    {
        /// <summary>
        /// Names of items that could not be deleted
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string Names { get; set; }

        /// <summary>
        /// Constructor of Cannot Delete Item Category
        /// </summary>
        public CannotDeleteItemCategory()
        { }


    }
    /// <summary>
    /// Platform Layer In Use Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class PlatformLayerInUseCategory : CannotDeleteItemCategory
    {
        /// <summary>
        /// Task names that is user by the layer
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string Tasks { get; set; }

        /// <summary>
        /// Constructor of Platform Layer In Use Category
        /// </summary>
        public PlatformLayerInUseCategory()
        { }
    }
    /// <summary>
    /// LayerMismatchErrorCategory
    /// </summary>
    [Serializable]
    [DataContract]
    public class LayerMismatchErrorCategory : ErrorCategory
    {
        /// <summary>
        /// LayerName
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string LayerName { get; set; }

        /// <summary>
        /// TargetOsLayerName
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string TargetOsLayerName { get; set; }

        /// <summary>
        /// Constructor of LayerMismatchErrorCategory
        /// </summary>
        public LayerMismatchErrorCategory()
        { }
    }
    /// <summary>
    /// InvalidLayerState Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvalidLayerState : ErrorCategory
    {
        /// <summary>
        /// LayerName
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string LayerName { get; set; }

        /// <summary>
        /// ExpectedState
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string ExpectedState { get; set; }

        /// <summary>
        /// ActualState
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string ActualState { get; set; }

        /// <summary>
        /// Constructor of InvalidLayerState Category
        /// </summary>
        public InvalidLayerState()
        { }
    }
    /// <summary>
    /// CamsJobErrorCategory
    /// </summary>
    [Serializable]
    [DataContract]
    public class CamsJobErrorCategory : ErrorCategory
    {
        /// <summary>
        /// Component
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string Component { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string Code { get; set; }

        /// <summary>
        /// Constructor of CamsJobErrorCategory
        /// </summary>
        public CamsJobErrorCategory()
        { }
    }

    /// <summary>
    /// Pending Operation Canceled Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class PendingOperationCanceledCategory : ErrorCategory
    {
        /// <summary>
        /// Constructor of Pending Operation Canceled Category
        /// </summary>
        public PendingOperationCanceledCategory()
        { }
    }
    /// <summary>
    /// ImAlreadyInUse Error Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class ImAlreadyInUseErrorCategory : ErrorCategory
    {
        /// <summary>
        /// ImName
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string ImName { get; set; }
        
        /// <summary>
        /// Default Constructor of ImAlreadyInUse Error Category 
        /// </summary>
        public ImAlreadyInUseErrorCategory()
        { }
    }
    /// <summary>
    /// CamsCantFindLayerCategory Error Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class CamsCantFindLayerCategory : ErrorCategory
    {
        /// <summary>
        /// PackageName
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public string PackageName { get; set; }

        /// <summary>
        /// PackageId
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(1)]
        public string PackageId { get; set; }

        /// <summary>
        /// PackageRoot
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(2)]
        public string PackageRoot { get; set; }

        /// <summary>
        /// Default Constructor of CamsCantFindLayer Error Category 
        /// </summary>
        public CamsCantFindLayerCategory()
        { }
    }

    /// <summary>
    /// TrackerNotFoundCategory Error Category
    /// </summary>
    [Serializable]
    [DataContract]
    public class TrackerNotFoundCategory : ErrorCategory
    {
        /// <summary>
        /// RequestedTracker
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [LorviRix.Contract.Attributes.MessageArgument(0)]
        public Guid RequestedTracker { get; set; }

        /// <summary>
        /// Constructor of TrackerNotFoundCategory
        /// </summary>
        public TrackerNotFoundCategory()
        { }
    }
/// <summary>
/// UniqueResultExpectedCategory Error Category
/// </summary>
[Serializable]
[DataContract]
public class UniqueResultExpectedCategory : ErrorCategory
{
    /// <summary>
    /// ActualCount
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    public string ActualCount { get; set; }

    /// <summary>
    /// ExtraDetails
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(1)]
    public string ExtraDetails { get; set; }

    /// <summary>
    /// Constructor of UniqueResultExpectedCategory
    /// </summary>
    public UniqueResultExpectedCategory()
    { }
}

/// <summary>
/// UnexpectedTypeCategory Error Category
/// </summary>
[Serializable]
[DataContract]
public class UnexpectedTypeCategory : ErrorCategory
{
    /// <summary>
    /// ExpectedType
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string ExpectedType { get; set; }

    /// <summary>
    /// ActualType
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(1)]
    public string ActualType { get; set; }

    /// <summary>
    /// Constructor of UnexpectedTypeCategory
    /// </summary>
    public UnexpectedTypeCategory()
    { }
}

/// <summary>
/// UnknownErrorCodeCategory
/// </summary>
[Serializable]
[DataContract]
public class UnknownErrorCodeCategory : ErrorCategory
{
    /// <summary>
    /// ErrorCode
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string ErrorCode { get; set; }

    /// <summary>
    /// Constructor of UnknownErrorCodeCategory
    /// </summary>
    public UnknownErrorCodeCategory()
    { }
}
/// <summary>
/// InvalidRecipientsCategory
/// </summary>
[Serializable]
[DataContract]
public class InvalidRecipientsCategory : ErrorCategory
{
    /// <summary>
    /// Recipient
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string Recipients { get; set; }

    /// <summary>
    /// Constructor of InvalidRecipientsCategory
    /// </summary>
    public InvalidRecipientsCategory()
    { }
}
/// <summary>
/// SmtpSyntaxErrorCategory
/// </summary>
[Serializable]
[DataContract]
public class SmtpSyntaxErrorCategory : ErrorCategory
{
    /// <summary>
    /// Detail
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string Detail { get; set; }

    /// <summary>
    /// Constructor of SmtpSyntaxErrorCategory
    /// </summary>
    public SmtpSyntaxErrorCategory()
    { }
}

/// <summary>
/// ResultSetTooLargeCategory
/// </summary>
[Serializable]
[DataContract]
public class ResultSetTooLargeCategory : ErrorCategory
{
    /// <summary>
    /// Maximum number of results supported
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public int MaxResults { get; set; }

    /// <summary>
    /// Constructor of ResultSetTooLargeCategory
    /// </summary>
    public ResultSetTooLargeCategory()
    { }
}
/// <summary>
/// InvalidVersionFormatCategory
/// </summary>
[Serializable]
[DataContract]
public class InvalidVersionFormatCategory : ErrorCategory
{
    /// <summary>
    /// The version string
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string VersionString { get; set; }

    /// <summary>
    /// Constructor of InvalidVersionFormatCategory
    /// </summary>
    public InvalidVersionFormatCategory()
    { }
}

/// <summary>
/// NoUpgradeMedia
/// </summary>
[Serializable]
[DataContract]
public class NoUpgradeMedia : ErrorCategory
{
    /// <summary>
    /// Is Cdrom media inserted
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    public bool CdromInserted { get; set; }

    /// <summary>
    /// Constructor of NoUpgradeMedia
    /// </summary>
    public NoUpgradeMedia()
    { }
}

/// <summary>
/// TooManyUpgradeMedia
/// </summary>
[Serializable]
[DataContract]
public class TooManyUpgradeMedia : ErrorCategory
{
    /// <summary>
    /// List of disks found
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string FoundDisks { get; set; }

    /// <summary>
    /// Constructor of TooManyUpgradeMedia
    /// </summary>
    public TooManyUpgradeMedia()
    { }
}

/// <summary>
/// Upgrade appliance error category.
/// </summary>
[Serializable]
[DataContract]
public class UpgradeApplianceErrorCategory : ErrorCategory
{
    /// <summary>
    /// Name of the cache appliance being upgraded.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string ApplianceName { get; set; }

    /// <summary>
    /// Cache reupgradability value.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    public CachePointUpgradeable CachePointUpgradeable { get; set; }

    /// <summary>
    /// If not specified upgrade this appliance then the reason message.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    public string Reason { get; set; }
    /// <summary>
    /// Constructor of UpgradeApplianceErrorCategory
    /// </summary>
    public UpgradeApplianceErrorCategory()
    { }
}

/// <summary>
/// CannotCancel Category
/// </summary>
[Serializable]
[DataContract]
public class CannotCancelCategory : ErrorCategory
{
    /// <summary>
    /// WorkItem Id
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string WorkItemId { get; set; }

    /// <summary>
    /// Constructor of CannotCancelCategory
    /// </summary>
    public CannotCancelCategory()
    { }
}
/// <summary>
/// Internal Ldap Failure Category
/// </summary>
[Serializable]
[DataContract]
public class InternalLdapFailureCategory : ErrorCategory
{
    /// <summary>
    /// Error Messag
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string LdapError { get; set; }
    
    /// <summary>
    /// Constructor of Internal Ldap Failure Category
    /// </summary>
    public InternalLdapFailureCategory()
    { }
}
/// <summary>
/// Registration failure category. Used in an attempt to add a duplicate ican appliance server.
/// params are name and address of an existing ican appliance server. 
/// </summary>
[DataContract]
public class BrokerRegistrationCategory : ErrorCategory
{
    /// <summary>
    /// Name of an existing appliance server
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string Name { get; set; }

    /// <summary>
    /// Address of an existing appliance server
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(1)]
    public string Address { get; set; }

    /// <summary>
    /// Constructor of Broker Registration Category
    /// </summary>
    public BrokerRegistrationCategory()
    { }
}
/// <summary>
/// License Category
/// </summary>
[DataContract]
public class LicenseCategory : ErrorCategory
{
    /// <summary>
    /// Max number of Desktop allowed by license
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public int MaxCount { get; set; }

    /// <summary>
    /// Current number of Desktop
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(1)]
    public int CurrentCount { get; set; }

    /// <summary>
    /// Number of requested desktops
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(2)]
    public int RequestedCount { get; set; }

    /// <summary>
    /// License expiration date
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(3)]
    public DateTime ExpDate { get; set; }

    /// <summary>
    /// Reserved for further use.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(4)]
    public string Arg4 { get; set; }

    /// <summary>
    /// Constructor of License Category
    /// </summary>
    public LicenseCategory()
    { }
}

/// <summary>
/// PowerShell security error category. Caused by a failed attempt to import a publicly untrusted script.
/// </summary>
[DataContract]
public class PowerShellSecurityException : ErrorCategory
{
    /// <summary>
    /// Name of the powershell command.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string Name { get; set; }

    /// <summary>
    /// Name of the PowerShell command.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(1)]
    public string Command { get; set; }

    /// <summary>
    /// Constructor of PowerShellSecurityException
    /// </summary>
    public PowerShellSecurityException()
    { }
}
/// <summary>
/// PowerShell execution exception detected while executing a PowerShell command.
/// </summary>
[DataContract]
public class PowerShellExceptionCategory : ErrorCategory
{
    /// <summary>
    /// Name of the PowerShell command.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string Command { get; set; }

    /// <summary>
    /// PowerShell exception message text.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(1)]
    public string Message { get; set; }

    /// <summary>
    /// IP address of Powershell server.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(2)]
    public string ServerAddress { get; set; }

    /// <summary>
    /// Type of exception thrown by PowerShell
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    public string ExceptionType { get; set; }

    /// <summary>
    /// Default Constructor of PowerShellExceptionCategory
    /// </summary>
    public PowerShellExceptionCategory()
    { }
}
/// <summary>
/// Catalog with desktops error category.
/// </summary>
[DataContract]
public class CatalogWithDesktopsExceptionCategory : ErrorCategory
{
    /// <summary>
    /// Name of the catalog.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string CatalogName { get; set; }

    /// <summary>
    /// IP address of Powershell server.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(1)]
    public string ServerAddress { get; set; }

    /// <summary>
    /// Default Constructor of CatalogWithDesktopsExceptionCategory
    /// </summary>
    public CatalogWithDesktopsExceptionCategory()
    { }
}
/// <summary>
/// Restart error category
/// </summary>
[Serializable]
[DataContract]
public class CannotRestartItemCategory : ErrorCategory
{
    /// <summary>
    /// Names of items that could not be restarted
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string Names { get; set; }

    /// <summary>
    /// Constructor of Cannot Restart Item Category
    /// </summary>
    public CannotRestartItemCategory()
    { }
}
/// <summary>
/// Desktop maintenance operation failure. Arg0 gives some details of why the opeartion failed.
/// </summary>
[Serializable]
[DataContract]
public class DesktopMaintenanceOperationFailureCategory : ErrorCategory
{
    /// <summary>
    /// Details of the failure.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string Arg0 { get; set; }

    /// <summary>
    /// Constructor of DesktopMaintenanceOperationFailureCategory
    /// </summary>
    public DesktopMaintenanceOperationFailureCategory()
    { }
}
/// <summary>
/// Ldap item not found category
/// </summary>
[Serializable]
[DataContract]
public class LdapItemNotFoundCategory : ErrorCategory
{
    /// <summary>
    /// Additional information requested.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public object AdditionalInfo { get; set; }

    /// <summary>
    /// Default Constructor of LdapItemNotFoundCategory
    /// </summary>
    public LdapItemNotFoundCategory()
    { }
}
/// <summary>
/// Layer copy failure category
/// </summary>
[Serializable]
[DataContract]
public class LayerCopyFailureCategory : ErrorCategory
{
    /// <summary>
    /// Name of layer that failed.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(0)]
    public string LayerName { get; set; }

    /// <summary>
    /// Version of layer that failed
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(1)]
    public string LayerVersion { get; set; }

    /// <summary>
    /// Reason why the copy failed.
    /// </summary>
    [System.Runtime.Serialization.DataMember]
    [LorviRix.Contract.Attributes.MessageArgument(2)]
    public string Reason { get; set; }

    /// <summary>
    /// Default Constructor of LayerCopyFailureCategory
    /// </summary>
    public LayerCopyFailureCategory()
    { }
}
}
