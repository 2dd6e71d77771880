using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using System.Collections.Generic;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace BRARENEX.Worker.CloudVirtualization
{
	/// <summary>
	/// Every member here has a fixed body that never reaches PowerShell: bool methods always return
	/// true and lookups always return null, so a true result does not mean an operation happened.
	/// </summary>
	public class AzureRmIaaSHandler
	{		
		/// <summary>
		/// Never assigned in this class, so it stays null; anything that opens a runspace must also
		/// set it before use.
		/// </summary>
		private Runspace _pipeline;
		/// <summary>
		/// Never set here, so it stays false.
		/// </summary>
		private bool powershellLoaded;

		public AzureRmIaaSHandler()
		{
		}

		public List<string> getAzureModuleCommands(string moduleName)
		{
			// Callers get null rather than an empty list, so they must null-check before
			// iterating.
			return null;
		}

		public bool loginToAzure(string loginName, string loginPassword)
		{
			return true;
		}

		public bool loginToAzure(string loginName, string loginPassword, string subscriptionId)
		{
			return true;
		}

		/// <summary>
		/// Three login overloads differ in casing and arguments, and all three return true without
		/// checking the credentials.
		/// </summary>
		public bool LoginToAzure(string loginName, string loginPassword, string tenantId, string subscriptionId)
		{
			return true;
		}

		

		public List<string> getAzureSubscriptionIds()
		{
			return null;
		}

		public List<string> getAzureResourceGroupNames()
		{
			return null;
		}

		public bool startAzureVM(string vmName)
		{
			return true;
		}

		public bool stopAzureVM(string vmName)
		{
			return true;
		}

		public string getVMOsDiskSize(string vmName)
		{
			return null;
		}

		public bool expandOSHardDisk(string vmName, string sizeInGB)
		{
			return true;
		}

		public bool restartAzureVM(string vmName)
		{
			return true;
		}

		public string getVMStatus(string vmName)
		{
			return null;
		}

		public List<string> getVMSizes(string location)
		{
			return null;
		}

		/// <summary>
		/// All five outputs come back null while the method still returns true, so callers must not
		/// parse them as numbers on success.
		/// </summary>
		public bool getVMSizeInformation(string vmSizeName, string location, out string memoryInMB,
																out string numberOfCores, out string maxDataDiskCount,
																out string oSDiskSizeInMB, out string resourceDiskSizeInMB)
		{
			memoryInMB = null;
			numberOfCores = null;
			maxDataDiskCount = null;
			oSDiskSizeInMB = null;
			resourceDiskSizeInMB = null;
			return true;
		}

		public List<string> getPublisherNames(string location)
		{
			return null;

		}

		public List<string> getPublisherOfferings(string location, string publisherName)
		{
			return null;
		}

		public List<string> getPublisherSkus(string location, string publisherName, string offerName)
		{
			return null;
		}

		public List<string> getPublisherSkusVersions(string location, string publisherName, string offerName, string sku)
		{
			return null;
		}

		public List<string> getAzureLocations()
		{
			return null;
		}

		public List<string> getAzureVnets(string groupName)
		{
			return null;
		}

		public List<string> getAzureVnetSubnet(string vnetName, string groupName)
		{
			return null;
		}

		public string getVMIPAddress(string vmName, string location)
		{
			return null;
		}

		public bool removeIPAddress(string vmName, string groupName)
		{
			return true;
		}

		public bool removeVM(string vmName)
		{
			return true;
		}

		public bool addTag(string vmName, string tagName, string tagValue)
		{
			return true;
		}

		public bool addTags(string vmName, string storageAccountName, string owner)
		{
			return true;
		}

		public bool addTagToVM(string vmName, string owner)
		{
			return true;
		}

		public bool addTagToPublicIP(string vmName, string owner)
		{
			return true;
		}

		public bool addTagToStorage(string vmName, string storageAccountName, string owner)
		{
			return true;
		}

		public bool createStorageAccount(string vmName, string location)
		{
			return true;
		}

		public bool isResourceGroupAvailableForVm(string vmName)
		{
			return true;
		}

		public bool createResourceGroupForVm(string vmName, string location)
		{
			return true;
		}


		public bool isStorageAccountAvailable(string vmName)
		{
			return true;
		}

		#region Create a new AZURE VM
		/// <summary>
		/// Always returns true and creates nothing; check the status again before relying on the
		/// machine existing.
		/// </summary>
		public bool createVM(string vmName, string networkGroupName, string location, string storageAccount,
											string vnetName, string subnetName, string vmSize, string publisher,string offer, string skus,
											string version, string osType, string adminAccount, string adminAccountPassword)
		{
			return true;
		}
		#endregion

		#region To Resize the VM
		public bool resizeAzureVM(string vmName, string vmNewSize)
		{
			return true;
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
			return true;
		}

		#region PowerShell Methods
		/// <summary>
		/// Private helpers that are never called here and always return true; the output argument
		/// is a string passed by value, so no result can come back through it.
		/// </summary>
		private bool CreatePowerShell(string cmdLog)
		{
			return true;
		}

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

		#endregion

		/// <summary>
		/// Lower-case name, so this does not implement IDisposable and using blocks will not call
		/// it.
		/// </summary>
		public void dispose()
		{
		}
	}
}
