/*
 * Declares an abstract base built on System.Management (WMI) objects. Derived classes must supply
 * thirty-six read-only string properties naming WMI namespaces, classes, methods and parameters,
 * and must implement the abstract operations that take or return ManagementObject, JobResult and
 * the provisioning DTOs. Every concrete member defined here returns a fixed value without reading
 * its arguments or the protected fields: object results are null, bool results are true, int
 * settings are 0, void methods do nothing, and the state query returns its type's default. Callers
 * therefore get no exception from these members and must handle a null JobResult, DTO or list as a
 * normal outcome. No call order is enforced, so Connect, Disconnect and the queries may be called
 * in any sequence.
 */
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
using BRARENEX.Common.Provisioning.Runtime;
using BRARENEX.Worker.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Management;
using System.Xml;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning;
using System.Drawing.Imaging;

namespace BRARENEX.Worker.Virtualization
{
    /// <summary>
    /// Abstract, so it can only be used through a derived class that implements every abstract
    /// property and method below.
    /// </summary>
    public abstract class HyperVBase
    {
        /// <summary>
        /// Connection flag shared with derived classes. Connect and Disconnect in this class leave
        /// it unchanged, so it stays false unless derived code sets it.
        /// </summary>
        protected bool _isConnected;
        /// <summary>
        /// Nothing in this class creates or reads this field, so it stays null unless a derived
        /// class assigns it.
        /// </summary>
        protected Wmi _wmi;
        /// <summary>
        /// Kept apart from the Version property, so setting Version to 2 leaves this field at 0,
        /// and the reverse.
        /// </summary>
        protected int _wmiVersion;

        /// <summary>
        /// Each derived class returns its own names from these properties. No member of this base
        /// reads them, so their values only matter to derived code.
        /// </summary>
        protected abstract string VIRTUALIZATION_NAMESPACE { get; }
        protected abstract string VIRTUAL_SYSTEM_MANAGEMENT_CLASS { get; }
        protected abstract string IMAGE_MANAGEMENT_CLASS { get; }
        protected abstract string SNAPSHOT_MANAGEMENT_CLASS { get; }
        protected abstract string SWITCH_MANAGEMENT_CLASS { get; }
        protected abstract string VIRTUAL_SWITCH_CLASS { get; }
        protected abstract string VIRTUAL_SYSTEM_SETTING_DATA_CLASS { get; }
        protected abstract string DEFINE_VIRTUAL_SYSTEM { get; }
        protected abstract string MODIFY_VIRTUAL_SYSTEM { get; }
        protected abstract string MODIFY_VIRTUAL_SYSTEM_RESOURCES { get; }
        protected abstract string DESTROY_VIRTUAL_SYSTEM { get; }
        protected abstract string ADD_VIRTUAL_MACHINE_RESOURCE { get; }
        protected abstract string ADD_FEATURE_SETTING { get; }
        protected abstract string UPDATE_FEATURE_SETTING { get; }
        protected abstract string REMOVE_FEATURE_SETTING { get; }
        protected abstract string REMOVE_VIRTUAL_MACHINE_RESOURCE { get; }
        protected abstract string GET_VIRTUAL_HARDDISK_SETTING { get; }
        protected abstract string EXPAND_VIRTUAL_HARDDISK { get; }
        protected abstract string VLAN_SETTING_DATA { get; }
        protected abstract string SYSTEM_SETTINGS_DATA { get; }
        protected abstract string FEATURE_SETTINGS_DATA { get; }
        protected abstract string RESOURCE_SETTINGS_DATA { get; }
        protected abstract string DEFINED_SYSTEM { get; }
        protected abstract string COMPUTER_SYSTEM { get; }
        protected abstract string SOURCE_SYSTEM { get; }
        protected abstract string TARGET_SYSTEM { get; }
        protected abstract string RESULTING_RESOURCE_SETTINGS { get; }
        protected abstract string AFFECTED_CONFIGURATION { get; }
        protected abstract string NEW_FEATURE_CONFIGURATION { get; }
        protected abstract string IDE_HARDDISK_CONTROLLER { get; }
        protected abstract string IDE_HARDDISK_DRIVE { get; }
        protected abstract string IDE_ISO_DRIVE { get; }
        protected abstract string IDE_ISO_DISK { get; }
        protected abstract string IDE_HARDDISK_DISK { get; }
        protected abstract string SYNTH_ETHERNET_PORT { get; }
        protected abstract string SYNTH_ETHERNET_CONNECTION { get; }

        /// <summary>
        /// Does nothing, so the fields start as false, null and 0.
        /// </summary>
        protected HyperVBase()
        {
        }

        /// <summary>
        /// Returns null for any value, including null.
        /// </summary>
        private static string FormatValue(object value) { return null; }

        /// <summary>
        /// Returns null whatever the source object and property name are, including nulls.
        /// </summary>
        private static string FormatPropertyValue(object source, object propertyName) { return null; }

        /// <summary>
        /// Auto-property, null until set. No other member here reads it, so setting it does not
        /// change any result.
        /// </summary>
        public string ServerNameSettings { get; set; }

        /// <summary>
        /// Returns 0 whatever ServerNameSettings holds or whether Connect was called; the three
        /// automatic-action getters below behave the same.
        /// </summary>
        public int AutomaticRecoveryActionSettings
        {
            get
            {
                return 0;
            }
        }

        public int AutomaticStartActionSettings
        {
            get
            {
                return 0;
            }
        }

        public int AutomaticStartupDelaySettings
        {
            get
            {
                return 0;
            }
        }

        public int AutomaticStopActionSettings
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// This and the reserve and weight getters also return 0, so any limit or ratio a caller
        /// derives from them is 0, and dividing by one throws DivideByZeroException.
        /// </summary>
        public int CpuLimitSettings
        {
            get
            {
                return 0;
            }
        }
        public int CpuReserveSettings
        {
            get
            {
                return 0;
            }
        }
        public int CpuWeightSettings
        {
            get
            {
                return 0;
            }
        }

        protected int Version { get; set; }

        /// <summary>
        /// Returns true for any arguments, including null or empty credentials. It does not store
        /// the server or change _isConnected, so true does not mean a session exists.
        /// </summary>
        public bool Connect(string server, string domain, string authUser, string authPass)
        {
            return true;
        }

        /// <summary>
        /// Has no effect, whether called once, many times, or before Connect.
        /// </summary>
        public void Disconnect()
        {
        }

        /// <summary>
        /// Returns true without querying anything, so it cannot report a missing service object.
        /// </summary>
        public bool CheckServiceObjectsAvailability() {return true;}

        #region WMI2003/WMIv1 functions

        #region Utility functions
        /// <summary>
        /// Returns null for any name and document, including a null document, so callers must treat
        /// null as "not found".
        /// </summary>
        protected string GetPropertyValue(string propertyName, XmlDocument doc)
        {
            return null;
        }
        #endregion

        #region WMI Management Services methods

        /// <summary>
        /// Returns null whatever the scope and service name are. Invoking a method on the result
        /// throws NullReferenceException.
        /// </summary>
        protected ManagementObject GetServiceObject(ManagementScope oMScope, string szServiceName)
        {
            return null;
        }

        /// <summary>
        /// Returns null, as do the virtual system, snapshot and switch service getters that follow.
        /// </summary>
        protected ManagementObject GetImageManagementService()
        {
            return null;
        }

        protected ManagementObject GetVirtualSystemManagementService()
        {
            return null;
        }
        protected ManagementObject GetVirtualMachineSnapshotService()
        {
            return null;
        }
        protected ManagementObject GetVirtualSwitchManagementService()
        {
            return null;
        }

        #endregion

        #region KVP Exchange
        /// <summary>
        /// Returns null for any id and property name.
        /// </summary>
        private List<KvpExchangeDataItem> ReadKvpExchangeItems(string vmId, string itemsProperty) { return null; }

        /// <summary>
        /// Returns null rather than an empty list, so a foreach over the result throws; the host
        /// variant below does the same.
        /// </summary>
        public List<KvpExchangeDataItem> GetKVPItems(string vmId)
        {
            return null;
        }
        public List<KvpExchangeDataItem> GetHostKVPItems(string vmId)
        {
            return null;
        }
        /// <summary>
        /// The items array is not read, so null or empty arrays are accepted and the result is null
        /// either way.
        /// </summary>
        public JobResult AddKVPItems(string vmId, KvpExchangeDataItem[] items)
        {
            return null;
        }

        public JobResult ModifyKVPItems(string vmId, KvpExchangeDataItem[] items)
        {
            return null;
        }

        /// <summary>
        /// Returns true without using the id or password.
        /// </summary>
        public bool SetVMAdministratorPassword(string vmId, string szPass)
        {
            return true;
        }


        /// <summary>
        /// Returns true for any computer name, including null or empty.
        /// </summary>
        public bool SetVMComputerName(string vmId, string szComputerName)
        {
            return true;
        }


        public JobResult RemoveKVPItem(string vmId, string itemName)
        {
            return null;
        }


        /// <summary>
        /// Does nothing for any nVal.
        /// </summary>
        public void SetEnableVMRead(string vmId, int nVal)
        {
        }

        /// <summary>
        /// Returns null whichever value ipOperation has; it defaults to false when omitted.
        /// </summary>
        public JobResult SentKVPItem(string vmId, string itemName, string value, bool ipOperation = false)
        {
            return null;
        }
        #endregion

        #region VM Functions
        /// <summary>
        /// No default implementation: each derived class supplies creation, update, lookup and
        /// rename.
        /// </summary>
        public abstract string CreateVM(VirtualMachinePDto vm);
        public abstract VirtualMachinePDto UpdateVirtualMachine(VirtualMachinePDto vm);
        public abstract VirtualMachinePDto GetVMSettings(string vmId);
        public abstract VirtualMachinePDto GetVMSettingsByMachineName(string vmName);
        public abstract JobResult RenameVirtualMachine(string vmId, string name);
        protected abstract bool UpdateVirtualMachineGeneralSettings(ManagementObject objVM,
                                                                    VirtualMachineGeneralPropertiesDto vmSettings);
        /// <summary>
        /// Returns null for any id, so a caller cannot tell success from failure by the result.
        /// </summary>
        public JobResult DeleteVirtualMachine(string vmId)
        {
            return null;
        }

        public VirtualMachineThumbnailPDto GetVmThumbnail(VirtualMachineThumbnailInputPDto inputDto)
        {
            return null;
        }

        /// <summary>
        /// Width and height are not checked, so zero or negative sizes do not throw, and the result
        /// is null.
        /// </summary>
        private string EncodeThumbnail(byte[] imageData, int width, int height) { return null; }

        /// <summary>
        /// Returns null rather than an empty list.
        /// </summary>
        public VirtualMachineListPDto GetVirtualMachines()
        {
            return null;
        }

        /// <summary>
        /// This overload returns a VirtualMachineSettingsPDto and the one taking a vmId returns a
        /// VirtualMachinePDto. Both return null.
        /// </summary>
        protected VirtualMachineSettingsPDto CreateVirtualMachineFromWmiObject(ManagementObject objVm)
        {
            return null;
        }


        protected ManagementObject GetVirtualMachineObject(string vmId)
        {
            return null;
        }

        /// <summary>
        /// The params array may be empty or omitted, and the result is null in every case.
        /// </summary>
        protected ManagementBaseObject GetVirtualMachineSummaryInformation(string vmId,
                                                                           params
                                                                               SummaryInformationRequest[]
                                                                               requestedInformation)
        {
            return null;
        }

        protected VirtualMachinePDto CreateVirtualMachineFromWmiObject(ManagementObject objVm, string vmId)
        {
            return null;
        }

        /// <summary>
        /// Same as the id-based summary query, but takes a settings object. It also returns null.
        /// </summary>
        protected ManagementBaseObject GetSummaryInformation(ManagementObject objVmSetting,
                                                                           params
                                                                               SummaryInformationRequest[]
                                                                               requestedInformation)
        {
            return null;
        }


        /// <summary>
        /// The id-based and object-based overloads both return null, so neither can be used to find
        /// the other's object.
        /// </summary>
        protected ManagementObject GetVirtualMachineSettingsObject(string vmId)
        {
            return null;
        }

        protected ManagementObject GetVirtualMachineSettingsObject(ManagementObject objVm)
        {
            return null;
        }

        /// <summary>
        /// The force flag and reason are ignored, and the result is null.
        /// </summary>
        public JobResult ShutDownVirtualMachine(string vmId, bool force, string reason)
        {
            return null;
        }

        /// <summary>
        /// Returns null for every requested state.
        /// </summary>
        public JobResult ChangeVirtualMachineState(string vmId, VirtualMachineRequestedState newState)
        {
            return null;
        }

        /// <summary>
        /// Returns default(VirtualMachineState) for every id, so all machines report the same
        /// state.
        /// </summary>
        public VirtualMachineState GetVirtualMachineCurrentState(string vmId)
        {
            return default(VirtualMachineState);
        }


        /// <summary>
        /// nLocation is not range-checked, so any int, including negatives, gives null.
        /// </summary>
        protected ManagementObject GetEmulatedIDEController(ManagementObject vmSettings, int nLocation)
        {
            return null;
        }

        /// <summary>
        /// The query string is not run, so malformed or empty queries give null instead of a WMI
        /// error; the clone and default-settings methods behave the same.
        /// </summary>
        protected string GetDefaultSettingsPath(String wmiQuery)
        {
            return null;
        }

        protected ManagementObject CloneDefaultResourceSettings(String wmiQuery)
        {
            return null;
        }

        protected ManagementObject GetDefaultResourceSettings(String wmiQuery)
        {
            return null;
        }

        public abstract VirtualMachineOperationsStatusPDto PauseVirtualMachine(string vmId, bool waitForJobToFinish);
        public abstract VirtualMachineOperationsStatusPDto PowerOffVirtualMachine(string vmId, bool waitForJobToFinish);
        public abstract bool SetVirtualMachineComputerName(string vmId, string szComputerName);

        /// <summary>
        /// Returns true for any id and password.
        /// </summary>
        public bool SetVirtualMachineAdministratorPassword(string vmId, string szPass)
        {
            return true;
        }

        /// <summary>
        /// The four arrays are not checked, so differing lengths, such as two addresses and one
        /// subnet, or null arrays still give true; the private variant below behaves the same.
        /// </summary>
        public bool SetPublicVMNICSettings(string vmId, string sNICName,
            string[] szIPAddresses, string[] szSubnets,
            string[] szGateways, string[] szDNSServer)
        {
            return true;
        }

        public bool SetPrivateVMNICSettings(string vmId, string sNICName,
            string[] szIPAddresses, string[] szSubnets,
            string[] szGateways, string[] szDNSServer)
        {
            return true;
        }

        /// <summary>
        /// Network adapter, VLAN and drive operations have no base implementation and must be
        /// supplied by a derived class.
        /// </summary>
        public abstract ManagementObject AddNetworkAdapter(ManagementObject objVM, string switchID, string adapterName, bool legacyAdapter);

        public abstract void DeleteNetworkAdapter(ManagementObject objVM, string switchID);
        public abstract void DeleteNetworkAdapters(ManagementObject objVM);

        public abstract bool UpdateVLan(string virtualMachineId, string switchId, int vLanId);
        public abstract bool SetVLANID(string SwitchPort, int nVlanid);

        public abstract ManagementObject AddVirtualMachineHardDrive(string vmId, ManagementObject objVM, int ideCtrlLocation, string vhdPath);
        public abstract void DetachVirtualMachineHardDrive(string vmId, int ideCtrlLocation);
        public abstract ManagementObject AddVirtualMachineDvdDrive(string vmId, ManagementObject objVM, int ideCtrlLocation);
        public abstract JobResult DetachVirtualMachineDVDDrive(string vmId, int ideCtrlLocation);

        /// <summary>
        /// Disk compaction, expansion and inspection are left to derived classes; sizeGB is
        /// unsigned, so negative sizes cannot be passed.
        /// </summary>
        public abstract JobResult CompactVHD(string szVHDPath);
        public abstract JobResult ExpandVirtualHardDisk(string vhdPath, ulong sizeGB);
        public abstract VHDDetails GetVHDInfo(string szVHDPath);
        protected abstract VHDDetails GetVHDProperties(string szDiskInfo);
        #endregion

        #region Switch methods
        /// <summary>
        /// Returns null rather than an empty switch list.
        /// </summary>
        public VirtualSwitchListPDto GetSwitches()
        {
            return null;
        }

        /// <summary>
        /// Returns null for any switch object.
        /// </summary>
        protected VirtualSwitch CreateSwitchFromWmiObject(ManagementObject objSwitch)
        {
            return null;
        }
        #endregion

        #region Snapshot Functions
        /// <summary>
        /// Snapshot operations have no base implementation.
        /// </summary>
        public abstract JobResult ApplySnapshot(string vmId, string snapshotId);
        public abstract JobResult CreateSnapshot(string vmId);
        public abstract JobResult DeleteSnapshot(string snapshotId);
        public abstract JobResult DeleteSnapshotSubtree(string snapshotId);
        public abstract JobResult RenameSnapshot(string vmId, string snapshotId, string name);
        protected abstract ManagementObjectCollection GetVMSnapshotObjects(string vmID);
        #endregion

        #region Protected Methods
        /// <summary>
        /// Returns null for both true and false.
        /// </summary>
        protected string GetNetworkAdapterClassName(bool legacy)
        {
            return null;
        }
        #endregion
        #region Job Object Methods
        /// <summary>
        /// Returns null for any job id.
        /// </summary>
        public ConcreteJob GetJob(string jobId)
        {
            return null;
        }
        /// <summary>
        /// Returns immediately without polling, so a caller does not wait for any job.
        /// </summary>
        public void WaitForJob(string jobID)
        {
        }

        /// <summary>
        /// Returns true for any job, including null, so a loop that waits until this is true stops
        /// after its first check.
        /// </summary>
        protected bool JobCompleted(ConcreteJob job)
        {
            return true;
        }
        #endregion
        #endregion

        #region WMI2008/WMIv2 functions
        /// <summary>
        /// The WMIv2 resource and feature-setting operations are left to derived classes.
        /// </summary>
        protected abstract ManagementObject AddVirtualMachineResources(ManagementObject objVm, ManagementObject resource);
        protected abstract ManagementObject AddFeatureSettings(ManagementObject managementService, ManagementObject targetObj, ManagementObject featureObj);
        protected abstract ManagementObject UpdateFeatureSettings(ManagementObject managementService, ManagementObject featureObj);
        protected abstract bool RemoveFeatureSettings(ManagementObject managementService, ManagementObject featureObj);
        protected abstract JobResult RemoveVirtualMachineResources(ManagementObject objVm, ManagementObject resource);
        #endregion

        #region Snapshot Functions


        /// <summary>
        /// Returns null whatever the out-parameters hold, so no return code or job path is read
        /// from them.
        /// </summary>
        protected JobResult CreateJobResultFromWmiMethodResults(ManagementBaseObject outParams)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any job object.
        /// </summary>
        protected ConcreteJob CreateJobFromWmiObject(ManagementBaseObject objJob)
        {
            return null;
        }

        /// <summary>
        /// Returns null, not an empty string.
        /// </summary>
        public string GetVMSnapShots(string vmId)
        {
            return null;
        }

        /// <summary>
        /// Returns null rather than an empty snapshot list.
        /// </summary>
        public VirtualMachineSnapshotsListPDto GetVMSnapShotsList(string vmId)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any snapshot id.
        /// </summary>
        protected ManagementObject GetSnapshotObject(string snapshotId)
        {
            return null;
        }
        #endregion
        #region Linux Work
        /// <summary>
        /// Returns true without connecting to the given address or using the credentials; the
        /// password and NIC variants below do the same.
        /// </summary>
        public bool SetLinuxVMHostName(string vmIPAddress, string osAdminUser, string osAdminPass, string computerName)
        {
            return true;
        }

        public bool SetLinuxVMAdminPass(string vmIPAddress, string osAdminUser, string oldOSAdminPass, string osAdminPass)
        {
            return true;
        }

        public bool SetLinuxVMNICSettings(string vmIPAddress, string osAdminUser, string osAdminPass, VirtualMachinePDto virtualMachine)
        {
            return true;
        }
        #endregion
        #region Resource Metering

        /// <summary>
        /// Metering enable, disable, reset and bandwidth calculation have no base implementation.
        /// </summary>
        public abstract bool EnableMetering(string machineName);

        public abstract bool DisableMetering(string machineName);

        public abstract bool ResetMetering(string machineName);

        public abstract VmResourceStatsPDto CalculateVmBandwidthMetering(string machineName);
        #endregion

        #region Mac Address
        /// <summary>
        /// MAC address changes are left to derived classes.
        /// </summary>
        public abstract bool ChangeVmMacAddress(string vmName, string newMac, bool isPrivate);

        /// <summary>
        /// Returns null for any id, so callers must check for null before reading adapter settings.
        /// </summary>
        public VmIpAddressesPDto GetVmAdaptorSettings(string vmId)
        {
            return null;
        }

        #endregion
    }
}
