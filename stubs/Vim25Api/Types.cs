// Stand-in for the VMware vSphere SDK's Vim25Api proxy types (the SDK is not served as a package): only the
// data objects that ServiceUtilV25 and VMWareBase (016) use, with the field names of the vSphere API.
using System;

namespace Vim25Api
{
    public class ManagedObjectReference { public string type; public string Value; }

    public class ServiceContent
    {
        public ManagedObjectReference rootFolder, propertyCollector, viewManager, sessionManager, searchIndex, fileManager, guestOperationsManager;
    }

    public class UserSession { public string key; public string userName; public DateTime loginTime; }

    public class SelectionSpec { public string name; }
    public class TraversalSpec : SelectionSpec { public string type; public string path; public bool skip; public SelectionSpec[] selectSet; }
    public class ObjectSpec { public ManagedObjectReference obj; public bool skip; public SelectionSpec[] selectSet; }
    public class PropertySpec { public string type; public bool all; public string[] pathSet; }
    public class PropertyFilterSpec { public PropertySpec[] propSet; public ObjectSpec[] objectSet; }
    public class DynamicProperty { public string name; public object val; }
    public class ObjectContent { public ManagedObjectReference obj; public DynamicProperty[] propSet; }
    /// <summary>
    /// This class is empty here. vSphere's RetrieveOptions has maxObjects, which caps how many
    /// objects one RetrievePropertiesEx call returns.
    /// </summary>
    public class RetrieveOptions { }
    /// <summary>
    /// This class lacks the token field of vSphere's RetrieveResult, which
    /// ContinueRetrievePropertiesEx takes to fetch objects beyond the first batch.
    /// </summary>
    public class RetrieveResult { public ObjectContent[] objects; }
    public class WaitOptions { public int maxWaitSeconds; public bool maxWaitSecondsSpecified; }
    public class UpdateSet { public string version; public PropertyFilterUpdate[] filterSet; }
    public class PropertyFilterUpdate { public ObjectUpdate[] objectSet; }
    public enum ObjectUpdateKind { modify, enter, leave }
    public class ObjectUpdate { public ObjectUpdateKind kind; public ManagedObjectReference obj; public PropertyChange[] changeSet; }
    public enum PropertyChangeOp { add, remove, assign, indirectRemove }
    public class PropertyChange { public string name; public PropertyChangeOp op; public object val; }

    public enum TaskInfoState { queued, running, success, error }
    /// <summary>
    /// vSphere's LocalizedMethodFault also carries the fault object itself; only the message is
    /// kept here.
    /// </summary>
    public class LocalizedMethodFault { public string localizedMessage; }
    public class TaskInfo { public string key; public ManagedObjectReference entity; public TaskInfoState state; public LocalizedMethodFault error; public object result; }

    public enum VirtualMachinePowerState { poweredOff, poweredOn, suspended }
    public class VirtualMachineRuntimeInfo { public VirtualMachinePowerState powerState; public DateTime? bootTime; }
    public class VirtualMachineFileInfo { public string vmPathName; }
    public class Description { public string label; public string summary; }
    public class VirtualDeviceBackingInfo { }
    public class VirtualDeviceFileBackingInfo : VirtualDeviceBackingInfo { public string fileName; public ManagedObjectReference datastore; }
    public class VirtualDiskFlatVer2BackingInfo : VirtualDeviceFileBackingInfo { public bool thinProvisioned; }
    public class VirtualEthernetCardNetworkBackingInfo : VirtualDeviceBackingInfo { public string deviceName; public ManagedObjectReference network; }
    public class VirtualDevice { public int key; public Description deviceInfo; public VirtualDeviceBackingInfo backing; }
    public class VirtualDisk : VirtualDevice { public long capacityInKB; }
    public class VirtualEthernetCard : VirtualDevice { public string addressType; public string macAddress; }
    public class VirtualVmxnet3 : VirtualEthernetCard { }
    public class VirtualHardware { public int numCPU; public int memoryMB; public VirtualDevice[] device; }
    public class VirtualMachineConfigInfo
    {
        public string name; public string uuid; public bool template; public string guestId; public string guestFullName;
        public DateTime? createDate; public VirtualMachineFileInfo files; public VirtualHardware hardware;
    }
    public class GuestNicInfo { public string macAddress; public string[] ipAddress; }
    public class GuestInfo { public string toolsRunningStatus; public string hostName; public string ipAddress; public GuestNicInfo[] net; }
    public class VirtualMachineQuickStats { public int overallCpuUsage; public int guestMemoryUsage; public int uptimeSeconds; }
    public class VirtualMachineSummary { public VirtualMachineQuickStats quickStats; }
    public class VirtualMachineSnapshotTree
    {
        public ManagedObjectReference snapshot; public string name; public DateTime createTime; public VirtualMachineSnapshotTree[] childSnapshotList;
    }
    public class VirtualMachineSnapshotInfo { public ManagedObjectReference currentSnapshot; public VirtualMachineSnapshotTree[] rootSnapshotList; }

    public enum VirtualDeviceConfigSpecOperation { add, remove, edit }
    public enum VirtualDeviceConfigSpecFileOperation { create, destroy, replace }
    public class VirtualDeviceConfigSpec
    {
        public VirtualDeviceConfigSpecOperation operation; public bool operationSpecified;
        public VirtualDeviceConfigSpecFileOperation fileOperation; public bool fileOperationSpecified; public VirtualDevice device;
    }
    public class VirtualMachineConfigSpec
    {
        public string name; public string guestId; public VirtualMachineFileInfo files;
        public int numCPUs; public bool numCPUsSpecified; public long memoryMB; public bool memoryMBSpecified;
        public VirtualDeviceConfigSpec[] deviceChange;
    }
    public class VirtualMachineRelocateSpec { public ManagedObjectReference datastore; public ManagedObjectReference pool; }
    public class VirtualMachineCloneSpec { public VirtualMachineRelocateSpec location; public VirtualMachineConfigSpec config; }

    public class CustomizationName { }
    public class CustomizationFixedName : CustomizationName { public string name; }
    public class CustomizationPassword { public string value; public bool plainText; }
    public class CustomizationGuiUnattended { public CustomizationPassword password; }
    public class CustomizationUserData { public string fullName; public string orgName; public CustomizationName computerName; }
    public class CustomizationIdentification { public string joinWorkgroup; }
    public class CustomizationIdentitySettings { }
    public class CustomizationSysprep : CustomizationIdentitySettings
    {
        public CustomizationGuiUnattended guiUnattended; public CustomizationUserData userData; public CustomizationIdentification identification;
    }
    public class CustomizationLinuxPrep : CustomizationIdentitySettings { public CustomizationName hostName; public string domain; }
    public class CustomizationIpGenerator { }
    public class CustomizationFixedIp : CustomizationIpGenerator { public string ipAddress; }
    public class CustomizationDhcpIpGenerator : CustomizationIpGenerator { }
    public class CustomizationIPSettings { public CustomizationIpGenerator ip; public string subnetMask; public string[] gateway; public string dnsDomain; }
    public class CustomizationAdapterMapping { public string macAddress; public CustomizationIPSettings adapter; }
    /// <summary>
    /// This class is empty here. vSphere's CustomizationGlobalIPSettings holds the DNS suffix list
    /// and the DNS server list.
    /// </summary>
    public class CustomizationGlobalIPSettings { }
    public class CustomizationSpec
    {
        public CustomizationIdentitySettings identity; public CustomizationGlobalIPSettings globalIPSettings; public CustomizationAdapterMapping[] nicSettingMap;
    }

    /// <summary>
    /// vSphere's GuestAuthentication has an interactiveSession flag, which this stub does not have.
    /// </summary>
    public class GuestAuthentication { }
    public class NamePasswordAuthentication : GuestAuthentication { public string username; public string password; }

    public class DatastoreSummary { public ManagedObjectReference datastore; public string name; public long freeSpace; public string type; }
    public class FileQueryFlags { public bool fileType; public bool fileSize; public bool modification; }
    public class HostDatastoreBrowserSearchSpec { public FileQueryFlags details; }
    public class FileInfo { public string path; public long fileSize; public DateTime? modification; }
    public class FolderFileInfo : FileInfo { }
    public class HostDatastoreBrowserSearchResults { public ManagedObjectReference datastore; public string folderPath; public FileInfo[] file; }
}
