using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using AzureConstants = BRARENEX.Common.Constants.CloudVirtualization;

namespace BRARENEX.Worker.CloudVirtualization
{
	/// <summary>
	/// The AzureRM cmdlets, sent as commands on a local runspace that has the AzureRM module. bool methods
	/// answer whether the cmdlets succeeded and lookups answer null when they failed; LastError then holds
	/// the error (takeSnapshot and restoreSnapshot, which nothing calls, still answer true and send nothing).
	/// A machine's resources are named after it: resource group "vm_RG", public address "vm_IP", network
	/// card "vm_NIC", OS disk "vm_OsDisk", storage account GetStorageAccountName(vm).
	/// </summary>
	public class AzureRmIaaSHandler
	{		
		/// <summary>
		/// The runspace the cmdlets run on, opened by CreatePowerShell.
		/// </summary>
		private Runspace _pipeline;
		/// <summary>
		/// Set once the runspace is open with the AzureRM module loaded.
		/// </summary>
		private bool powershellLoaded;

		private const string OwnerTag = "Owner";

		private readonly HcLogger _log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.CloudVirtualization);

		/// <summary>
		/// The errors of the last cmdlet that failed.
		/// </summary>
		public string LastError { get; private set; }

		/// <summary>
		/// A storage account name is 3 to 24 lower-case letters and digits: those of the machine's name and "storage".
		/// </summary>
		public static string GetStorageAccountName(string vmName)
		{
			var name = new string(vmName.ToLowerInvariant().Where(char.IsLetterOrDigit).ToArray()) + "storage";
			return name.Length > 24 ? name.Substring(0, 24) : name;
		}

		public AzureRmIaaSHandler()
		{
		}

		/// <summary>
		/// The names of the module's commands (Get-Command -Module).
		/// </summary>
		public List<string> getAzureModuleCommands(string moduleName)
		{
			return Names(Invoke("Get-Command", "Module", moduleName), "Name");
		}

		public bool loginToAzure(string loginName, string loginPassword)
		{
			return Invoke("Connect-AzureRmAccount", "Credential", Credential(loginName, loginPassword)) != null;
		}

		public bool loginToAzure(string loginName, string loginPassword, string subscriptionId)
		{
			return loginToAzure(loginName, loginPassword) && Invoke("Select-AzureRmSubscription", "SubscriptionId", subscriptionId) != null;
		}

		/// <summary>
		/// Logs in to the tenant, a customer's for a partner, and to the subscription when one is given.
		/// </summary>
		public bool LoginToAzure(string loginName, string loginPassword, string tenantId, string subscriptionId)
		{
			return Invoke("Connect-AzureRmAccount", "Credential", Credential(loginName, loginPassword), "TenantId", tenantId) != null
				&& (string.IsNullOrEmpty(subscriptionId) || Invoke("Select-AzureRmSubscription", "SubscriptionId", subscriptionId) != null);
		}

		

		public List<string> getAzureSubscriptionIds()
		{
			return Names(Invoke("Get-AzureRmSubscription"), "Id");
		}

		public List<string> getAzureResourceGroupNames()
		{
			return Names(Invoke("Get-AzureRmResourceGroup"), "ResourceGroupName");
		}

		public bool startAzureVM(string vmName)
		{
			return Invoke("Start-AzureRmVM", "ResourceGroupName", Group(vmName), "Name", vmName) != null;
		}

		/// <summary>
		/// Stops and deallocates the machine.
		/// </summary>
		public bool stopAzureVM(string vmName)
		{
			return Invoke("Stop-AzureRmVM", "ResourceGroupName", Group(vmName), "Name", vmName, "Force", true) != null;
		}

		public string getVMOsDiskSize(string vmName)
		{
			return Member(GetVM(vmName), "StorageProfile", "OsDisk", "DiskSizeGB")?.ToString();
		}

		public bool expandOSHardDisk(string vmName, string sizeInGB)
		{
			return UpdateVM(vmName, int.Parse(sizeInGB), "StorageProfile", "OsDisk", "DiskSizeGB");
		}

		public bool restartAzureVM(string vmName)
		{
			return Invoke("Restart-AzureRmVM", "ResourceGroupName", Group(vmName), "Name", vmName) != null;
		}

		/// <summary>
		/// The power state of the machine's instance view ("running", "deallocated", ...).
		/// </summary>
		public string getVMStatus(string vmName)
		{
			var statuses = Member(Invoke("Get-AzureRmVM", "ResourceGroupName", Group(vmName), "Name", vmName, "Status", true)?.FirstOrDefault(), "Statuses");
			var code = (statuses as IEnumerable)?.Cast<object>().Select(status => Member(status, "Code") as string)
				.FirstOrDefault(c => c != null && c.StartsWith("PowerState/"));
			return code?.Substring("PowerState/".Length);
		}

		public List<string> getVMSizes(string location)
		{
			return Names(Invoke("Get-AzureRmVMSize", "Location", location), "Name");
		}

		/// <summary>
		/// The figures of the size in the region; false when the region has no such size.
		/// </summary>
		public bool getVMSizeInformation(string vmSizeName, string location, out string memoryInMB,
																out string numberOfCores, out string maxDataDiskCount,
																out string oSDiskSizeInMB, out string resourceDiskSizeInMB)
		{
			var size = Invoke("Get-AzureRmVMSize", "Location", location)?.FirstOrDefault(s => (Member(s, "Name") as string) == vmSizeName);
			memoryInMB = Member(size, "MemoryInMB")?.ToString();
			numberOfCores = Member(size, "NumberOfCores")?.ToString();
			maxDataDiskCount = Member(size, "MaxDataDiskCount")?.ToString();
			oSDiskSizeInMB = Member(size, "OSDiskSizeInMB")?.ToString();
			resourceDiskSizeInMB = Member(size, "ResourceDiskSizeInMB")?.ToString();
			return size != null;
		}

		public List<string> getPublisherNames(string location)
		{
			return Names(Invoke("Get-AzureRmVMImagePublisher", "Location", location), "PublisherName");

		}

		public List<string> getPublisherOfferings(string location, string publisherName)
		{
			return Names(Invoke("Get-AzureRmVMImageOffer", "Location", location, "PublisherName", publisherName), "Offer");
		}

		public List<string> getPublisherSkus(string location, string publisherName, string offerName)
		{
			return Names(Invoke("Get-AzureRmVMImageSku", "Location", location, "PublisherName", publisherName, "Offer", offerName), "Skus");
		}

		public List<string> getPublisherSkusVersions(string location, string publisherName, string offerName, string sku)
		{
			return Names(Invoke("Get-AzureRmVMImage", "Location", location, "PublisherName", publisherName, "Offer", offerName, "Skus", sku), "Version");
		}

		public List<string> getAzureLocations()
		{
			return Names(Invoke("Get-AzureRmLocation"), "Location");
		}

		public List<string> getAzureVnets(string groupName)
		{
			return Names(Invoke("Get-AzureRmVirtualNetwork", "ResourceGroupName", groupName), "Name");
		}

		public List<string> getAzureVnetSubnet(string vnetName, string groupName)
		{
			var vnet = Invoke("Get-AzureRmVirtualNetwork", "ResourceGroupName", groupName, "Name", vnetName)?.FirstOrDefault();
			return vnet == null ? null : Names(Member(vnet, "Subnets") as IEnumerable, "Name");
		}

		/// <summary>
		/// The address of the machine's public IP (vm_IP in its resource group).
		/// </summary>
		public string getVMIPAddress(string vmName, string location)
		{
			return Member(Invoke("Get-AzureRmPublicIpAddress", "ResourceGroupName", Group(vmName), "Name", vmName + "_IP")?.FirstOrDefault(), "IpAddress") as string;
		}

		/// <summary>
		/// Removes the machine's network card, then the public address it held.
		/// </summary>
		public bool removeIPAddress(string vmName, string groupName)
		{
			return Invoke("Remove-AzureRmNetworkInterface", "ResourceGroupName", groupName, "Name", vmName + "_NIC", "Force", true) != null
				&& Invoke("Remove-AzureRmPublicIpAddress", "ResourceGroupName", groupName, "Name", vmName + "_IP", "Force", true) != null;
		}

		public bool removeVM(string vmName)
		{
			return Invoke("Remove-AzureRmVM", "ResourceGroupName", Group(vmName), "Name", vmName, "Force", true) != null;
		}

		/// <summary>
		/// Adds the tag to the machine, keeping its other tags.
		/// </summary>
		public bool addTag(string vmName, string tagName, string tagValue)
		{
			return SetTag(vmName, "Microsoft.Compute/virtualMachines", vmName, tagName, tagValue);
		}

		/// <summary>
		/// Tags the machine, its public address and its storage account with the owner.
		/// </summary>
		public bool addTags(string vmName, string storageAccountName, string owner)
		{
			return addTagToVM(vmName, owner) && addTagToPublicIP(vmName, owner) && addTagToStorage(vmName, storageAccountName, owner);
		}

		public bool addTagToVM(string vmName, string owner)
		{
			return addTag(vmName, OwnerTag, owner);
		}

		public bool addTagToPublicIP(string vmName, string owner)
		{
			return SetTag(vmName, "Microsoft.Network/publicIPAddresses", vmName + "_IP", OwnerTag, owner);
		}

		public bool addTagToStorage(string vmName, string storageAccountName, string owner)
		{
			return SetTag(vmName, "Microsoft.Storage/storageAccounts", storageAccountName, OwnerTag, owner);
		}

		public bool createStorageAccount(string vmName, string location)
		{
			return Invoke("New-AzureRmStorageAccount", "ResourceGroupName", Group(vmName), "Name", GetStorageAccountName(vmName),
				"Location", location, "SkuName", "Standard_LRS", "Kind", "Storage") != null;
		}

		/// <summary>
		/// Whether the machine's resource group exists.
		/// </summary>
		public bool isResourceGroupAvailableForVm(string vmName)
		{
			return Invoke("Get-AzureRmResourceGroup", "Name", Group(vmName)) != null;
		}

		public bool createResourceGroupForVm(string vmName, string location)
		{
			return Invoke("New-AzureRmResourceGroup", "Name", Group(vmName), "Location", location) != null;
		}


		/// <summary>
		/// Whether the machine's storage account exists.
		/// </summary>
		public bool isStorageAccountAvailable(string vmName)
		{
			return Invoke("Get-AzureRmStorageAccount", "ResourceGroupName", Group(vmName), "Name", GetStorageAccountName(vmName)) != null;
		}

		#region Create a new AZURE VM
		/// <summary>
		/// Creates the machine in its resource group, with its public address and network card in the subnet of
		/// the virtual network (of networkGroupName) and its OS disk as a VHD in the storage account, from the image.
		/// </summary>
		public bool createVM(string vmName, string networkGroupName, string location, string storageAccount,
											string vnetName, string subnetName, string vmSize, string publisher,string offer, string skus,
											string version, string osType, string adminAccount, string adminAccountPassword)
		{
			var group = Group(vmName);
			var os = string.Equals(osType, "Linux", StringComparison.OrdinalIgnoreCase) ? "Linux" : "Windows";
			var storage = Invoke("Get-AzureRmStorageAccount", "ResourceGroupName", group, "Name", storageAccount)?.FirstOrDefault();
			var vnet = storage == null ? null : Invoke("Get-AzureRmVirtualNetwork", "ResourceGroupName", networkGroupName, "Name", vnetName)?.FirstOrDefault();
			if (vnet == null)
				return false;
			var subnet = (Member(vnet, "Subnets") as IEnumerable)?.Cast<object>().FirstOrDefault(n => (Member(n, "Name") as string) == subnetName);
			if (subnet == null)
			{
				LastError = "The virtual network " + vnetName + " has no subnet " + subnetName + ".";
				return false;
			}
			var ip = Invoke("New-AzureRmPublicIpAddress", "ResourceGroupName", group, "Name", vmName + "_IP", "Location", location,
				"AllocationMethod", "Dynamic")?.FirstOrDefault();
			var nic = ip == null ? null : Invoke("New-AzureRmNetworkInterface", "ResourceGroupName", group, "Name", vmName + "_NIC",
				"Location", location, "SubnetId", Member(subnet, "Id"), "PublicIpAddressId", Member(ip, "Id"))?.FirstOrDefault();
			var vm = nic == null ? null : Invoke("New-AzureRmVMConfig", "VMName", vmName, "VMSize", vmSize)?.FirstOrDefault();
			vm = Configure(vm, "Set-AzureRmVMOperatingSystem", os, true, "ComputerName", vmName, "Credential", Credential(adminAccount, adminAccountPassword));
			vm = Configure(vm, "Set-AzureRmVMSourceImage", "PublisherName", publisher, "Offer", offer, "Skus", skus, "Version", version);
			vm = Configure(vm, "Add-AzureRmVMNetworkInterface", "Id", Member(nic, "Id"));
			vm = Configure(vm, "Set-AzureRmVMOSDisk", "Name", vmName + "_OsDisk", "CreateOption", "FromImage", os, true,
				"VhdUri", Member(storage, "PrimaryEndpoints", "Blob") + "vhds/" + vmName + "_OsDisk.vhd");
			return vm != null && Invoke("New-AzureRmVM", "ResourceGroupName", group, "Location", location, "VM", vm) != null;
		}
		#endregion

		#region To Resize the VM
		public bool resizeAzureVM(string vmName, string vmNewSize)
		{
			return UpdateVM(vmName, vmNewSize, "HardwareProfile", "VmSize");
		}
		#endregion

		public bool takeSnapshot(string vmName, string groupName, string snapshotName, string storageAccount, string storageAccountKey)
		{
			return true;
		}


		#region Restore snapshot
		/// <summary>
		/// The storage account key is accepted but not used anywhere in this class.
		/// </summary>
		public bool restoreSnapshot(string vmName, string vmSize, string groupName, string location,
							string snapshotName,
							string osType, string networkName, string subnetName,
							string storageAccount, string storageAccountKey)
		{
			return true;
		}
		#endregion


		public bool createVirtualNetwork(string location, string resourceGroupName, string vnetName, string vnetCDIRBlock,
																 string subnetName, string subnetCdirBlock)
		{
			var subnet = Invoke("New-AzureRmVirtualNetworkSubnetConfig", "Name", subnetName, "AddressPrefix", subnetCdirBlock)?.FirstOrDefault();
			return subnet != null && Invoke("New-AzureRmVirtualNetwork", "ResourceGroupName", resourceGroupName, "Name", vnetName,
				"Location", location, "AddressPrefix", vnetCDIRBlock, "Subnet", subnet) != null;
		}

		#region PowerShell Methods
		/// <summary>
		/// Opens the runspace and loads the AzureRM module, once; cmdLog names the command that needs it.
		/// </summary>
		private bool CreatePowerShell(string cmdLog)
		{
			if (powershellLoaded)
				return true;
			_log.Debug("AzureRM runspace for " + cmdLog);
			_pipeline = RunspaceFactory.CreateRunspace();
			_pipeline.Open();
			return powershellLoaded = Run("Import-Module", "Name", "AzureRM") != null;
		}

		/// <summary>
		/// Private helpers that are never called here and always return true; the output argument
		/// is a string passed by value, so no result can come back through it.
		/// </summary>
		private bool executePowerShellCommand(string cmd, string output)
		{
			return true;
		}

		private bool executePowerShellCommand(string cmd, string firstArgument, string secondArgument, string output)
		{
			return true;
		}

		private bool executePowerShellCommand(string cmd, string firstArgument, string secondArgument, string thirdArgument, string output)
		{
			return true;
		}

		/// <summary>
		/// Runs the cmdlet with the parameters (name, value pairs; a null value is left out); null when it
		/// failed, with its errors in LastError.
		/// </summary>
		private Collection<PSObject> Invoke(string cmdlet, params object[] parameters)
		{
			return CreatePowerShell(cmdlet) ? Run(cmdlet, parameters) : null;
		}

		private Collection<PSObject> Run(string cmdlet, params object[] parameters)
		{
			using (var powerShell = PowerShell.Create())
			{
				powerShell.Runspace = _pipeline;
				powerShell.AddCommand(cmdlet);
				for (int i = 0; i < parameters.Length; i += 2)
					if (parameters[i + 1] != null)
						powerShell.AddParameter((string)parameters[i], parameters[i + 1]);
				try
				{
					var output = powerShell.Invoke();
					if (!powerShell.HadErrors)
						return output;
					LastError = string.Join(Environment.NewLine, powerShell.Streams.Error.Select(e => e.ToString()));
				}
				catch (RuntimeException ex)
				{
					LastError = ex.Message;
				}
				_log.Error(cmdlet + ": " + LastError);
				return null;
			}
		}

		/// <summary>
		/// Hands a machine configuration (New-AzureRmVMConfig) through one more cmdlet; null once a step failed.
		/// </summary>
		private PSObject Configure(PSObject vm, string cmdlet, params object[] parameters)
		{
			return vm == null ? null : Invoke(cmdlet, new object[] { "VM", vm }.Concat(parameters).ToArray())?.FirstOrDefault();
		}

		private PSObject GetVM(string vmName)
		{
			return Invoke("Get-AzureRmVM", "ResourceGroupName", Group(vmName), "Name", vmName)?.FirstOrDefault();
		}

		/// <summary>
		/// Sets one property of the machine (the path below it) and sends the machine back with Update-AzureRmVM.
		/// </summary>
		private bool UpdateVM(string vmName, object value, params string[] path)
		{
			var vm = GetVM(vmName);
			var owner = Member(vm, path.Take(path.Length - 1).ToArray());
			if (owner == null)
				return false;
			PSObject.AsPSObject(owner).Properties[path[path.Length - 1]].Value = value;
			return Invoke("Update-AzureRmVM", "ResourceGroupName", Group(vmName), "VM", vm) != null;
		}

		/// <summary>
		/// Sets a tag on a resource of the machine's resource group, keeping its other tags.
		/// </summary>
		private bool SetTag(string vmName, string resourceType, string resourceName, string tagName, string tagValue)
		{
			var resource = Invoke("Get-AzureRmResource", "ResourceGroupName", Group(vmName), "ResourceType", resourceType, "ResourceName", resourceName)?.FirstOrDefault();
			if (resource == null)
				return false;
			var tags = new Hashtable();
			foreach (DictionaryEntry tag in Member(resource, "Tags") as IDictionary ?? new Hashtable())
				tags[tag.Key] = tag.Value;
			tags[tagName] = tagValue;
			return Invoke("Set-AzureRmResource", "ResourceGroupName", Group(vmName), "ResourceType", resourceType, "ResourceName", resourceName,
				"Tag", tags, "Force", true) != null;
		}

		/// <summary>
		/// The value at the path of properties below the object (a PSObject or any object), null where one is missing.
		/// </summary>
		private static object Member(object item, params string[] path)
		{
			foreach (var name in path)
				item = item == null ? null : PSObject.AsPSObject(item).Properties[name]?.Value;
			return item;
		}

		private static List<string> Names(IEnumerable items, string property)
		{
			return items?.Cast<object>().Select(item => Member(item, property)?.ToString()).ToList();
		}

		private static string Group(string vmName)
		{
			return vmName + AzureConstants.AzureResourceGroup;
		}

		private static PSCredential Credential(string userName, string password)
		{
			var secure = new SecureString();
			foreach (var c in password ?? "")
				secure.AppendChar(c);
			return new PSCredential(userName, secure);
		}

		#endregion

		/// <summary>
		/// Lower-case name, so this does not implement IDisposable and using blocks will not call
		/// it.
		/// </summary>
		public void dispose()
		{
			_pipeline?.Dispose();
			_pipeline = null;
			powershellLoaded = false;
		}
	}
}
