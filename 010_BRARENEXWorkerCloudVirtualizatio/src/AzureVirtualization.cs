/*
 * Maps each Azure operation onto a chain of AzureRmIaaSHandler calls and reports the outcome in a
 * result derived from StatusPDto. Every public method builds its result object and a lambda that
 * returns true on success, then hands both to a Run overload. The settings overloads take
 * credentials from MicrosoftAzurePDto (tenant included) or from AzureSettingsPDto (no tenant). The
 * string overload logs in before the work runs. The innermost overload owns the handler's lifetime
 * and turns a false or a thrown exception into ErrorCodeN and ErrorDesc.
 */
using System;
using System.Linq;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure;
using AzureConstants = BRARENEX.Common.Constants.CloudVirtualization;

namespace BRARENEX.Worker.CloudVirtualization
{
	/// <summary>
	/// Azure virtual machines through AzureRmIaaSHandler (the AzureRM cmdlets). Each machine lives in a
	/// resource group of its own, its name with Constants.CloudVirtualization.AzureResourceGroup ("web01_RG"),
	/// beside its storage account, public address and network card; it joins the settings' virtual network,
	/// else one of its own ("web01_Vnet", subnet "web01_Subnet"). Failures answer ErrorCode 1001 and the
	/// cmdlet's error text in ErrorDesc.
	/// </summary>
	public class AzureVirtualization : CloudVirtualizationBase
	{
		/// <summary>
		/// Used only when the settings name no virtual network: the machine's own network gets the
		/// /16 range, and its single subnet the first /24 inside it.
		/// </summary>
		private const string VnetAddressPrefix = "10.0.0.0/16";
		private const string SubnetAddressPrefix = "10.0.0.0/24";

		/// <summary>
		/// _log is inherited from the base class; Run writes caught exceptions to it.
		/// </summary>
		public AzureVirtualization()
		{
			_log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.CloudVirtualization);
		}

		/// <summary>
		/// Fails the call when a list comes back null while its input field is set; resource groups
		/// and regions are always required.
		/// </summary>
		public override MicrosoftAzureDetailsPDto GetAzureSettings(MicrosoftAzurePDto inputModel)
		{
			return Run(new MicrosoftAzureDetailsPDto(), inputModel.UserName, inputModel.Password, inputModel.TenantId, inputModel.SubscriptionId, (azure, details) =>
			{
				details.ResourceGroups = azure.getAzureResourceGroupNames();
				details.Regions = azure.getAzureLocations();
				if (!string.IsNullOrEmpty(inputModel.NetworkResourceGroup))
				{
					details.VirtualNetworks = azure.getAzureVnets(inputModel.NetworkResourceGroup);
					if (!string.IsNullOrEmpty(inputModel.VirtualNetworkName))
						details.Subnets = azure.getAzureVnetSubnet(inputModel.VirtualNetworkName, inputModel.NetworkResourceGroup);
				}
				return details.ResourceGroups != null && details.Regions != null
					&& (details.VirtualNetworks != null || string.IsNullOrEmpty(inputModel.NetworkResourceGroup))
					&& (details.Subnets != null || string.IsNullOrEmpty(inputModel.VirtualNetworkName));
			});
		}

		/// <summary>
		/// Passes no subscription, so the login takes the tenant form when TenantId is set and the
		/// plain form otherwise; only Subscriptions is filled.
		/// </summary>
		public override MicrosoftAzureDetailsPDto LoadSubscriptionsDetail(MicrosoftAzurePDto inputModel)
		{
			return Run(new MicrosoftAzureDetailsPDto(), inputModel.UserName, inputModel.Password, inputModel.TenantId, null, (azure, details) =>
				(details.Subscriptions = azure.getAzureSubscriptionIds()) != null);
		}

		/// <summary>
		/// Each level needs the one above it: offers need a Publisher, SKUs need an offer list and
		/// an Offer, and versions need a SKU list and a Skus value. For example, with Publisher set
		/// and Offer and Skus empty, the call fetches sizes, publishers and offers, and succeeds
		/// when all three are non-null.
		/// </summary>
		public override AzureOsTemplateDetailsPDto GetOsTemplateSettings(AzureOsTemplatePDto inputModel)
		{
			return Run(new AzureOsTemplateDetailsPDto(), inputModel, (azure, details) =>
			{
				var region = inputModel.Region;
				details.VmSizes = azure.getVMSizes(region);
				details.Publishers = azure.getPublisherNames(region);
				if (!string.IsNullOrEmpty(inputModel.Publisher))
					details.Offers = azure.getPublisherOfferings(region, inputModel.Publisher);
				if (details.Offers != null && !string.IsNullOrEmpty(inputModel.Offer))
					details.Skus = azure.getPublisherSkus(region, inputModel.Publisher, inputModel.Offer);
				if (details.Skus != null && !string.IsNullOrEmpty(inputModel.Skus))
					details.Versions = azure.getPublisherSkusVersions(region, inputModel.Publisher, inputModel.Offer, inputModel.Skus);
				return details.VmSizes != null && details.Publishers != null
					&& (details.Offers != null || string.IsNullOrEmpty(inputModel.Publisher))
					&& (details.Skus != null || string.IsNullOrEmpty(inputModel.Offer))
					&& (details.Versions != null || string.IsNullOrEmpty(inputModel.Skus));
			});
		}

		/// <summary>
		/// Removes the machine first, then its public address from the machine's own resource group
		/// (web01_RG for web01); &amp;&amp; skips the address when the machine removal fails.
		/// </summary>
		public override StatusPDto DeleteVirtualMachine(MicrosoftAzurePDto azureSettings, AzureDeleteVmPDto input)
		{
			return Run(new StatusPDto(), azureSettings, (azure, status) =>
				azure.removeVM(input.MachineName)
				&& azure.removeIPAddress(input.MachineName, input.MachineName + AzureConstants.AzureResourceGroup));
		}

		/// <summary>
		/// Uses the AzureSettingsPDto credentials without a tenant. The steps run in order:
		/// resource group, storage account, network, machine, disk size, owner tag, public IP. The
		/// first step that returns false ends the call with the handler's LastError, and resources
		/// made by earlier steps stay in place.
		/// </summary>
		public override AzureMachineIpAddressPDto AddVirtualMachine(AzureSettingsPDto azureSettings, AzureAddVmPDto input)
		{
			return Run(new AzureMachineIpAddressPDto(), azureSettings.UserName, azureSettings.Password, null, azureSettings.SubscriptionId, (azure, result) =>
			{
				var name = input.MachineName;
				var group = name + AzureConstants.AzureResourceGroup;
				var storageAccount = AzureRmIaaSHandler.GetStorageAccountName(name);
				// networkGroup and vnet start from the settings and are replaced below when the
				// machine gets a network of its own.
				var networkGroup = azureSettings.NetworkResourceGroup;
				var vnet = azureSettings.VirtualNetworkName;
				string subnet;
				// The group and the storage account are created only when their availability check
				// for this name returns false.
				if (!azure.isResourceGroupAvailableForVm(name) && !azure.createResourceGroupForVm(name, input.Region))
					return false;
				if (!azure.isStorageAccountAvailable(name) && !azure.createStorageAccount(name, input.Region))
					return false;
				// With no virtual network in the settings, one is made in the machine's own group,
				// and networkGroup is pointed there so createVM looks in that group.
				if (string.IsNullOrEmpty(vnet))
				{
					networkGroup = group;
					vnet = name + AzureConstants.AzureVirtualNetWork;
					subnet = name + AzureConstants.AzureSubnet;
					if (!azure.createVirtualNetwork(input.Region, group, vnet, VnetAddressPrefix, subnet, SubnetAddressPrefix))
						return false;
				}
				else
				{
					// An existing network is used through the first subnet listed; a null or empty
					// subnet list fails the call before the machine is created.
					subnet = azure.getAzureVnetSubnet(vnet, networkGroup)?.FirstOrDefault();
					if (subnet == null)
						return false;
				}
				// An empty Version asks for the image's "latest" version.
				if (!azure.createVM(name, networkGroup, input.Region, storageAccount, vnet, subnet, input.InstanceType, input.Publisher,
					input.Offer, input.Skus, string.IsNullOrEmpty(input.Version) ? "latest" : input.Version, input.OsType,
					input.AdminUserName, input.AdminPassword))
					return false;
				// A HardDiskSize of 0 or less skips the resize and keeps the image's disk; the
				// size reaches the handler as text, so 128 becomes "128".
				if (input.HardDiskSize > 0 && !azure.expandOSHardDisk(name, input.HardDiskSize.ToString()))
					return false;
				// Tags are added only when an owner is named, and they are applied using the
				// machine name and the storage account.
				if (!string.IsNullOrEmpty(input.OwnerName) && !azure.addTags(name, storageAccount, input.OwnerName))
					return false;
				// The assignment stores the address in the result, and the call succeeds only when
				// that address is non-null.
				return (result.IpAddress = azure.getVMIPAddress(name, input.Region)) != null;
			});
		}

		public override StatusPDto EditVirtualMachine(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input)
		{
			return Run(new StatusPDto(), azureSettings, (azure, status) => azure.resizeAzureVM(input.MachineName, input.InstanceType));
		}

		public override StatusPDto ExpandHardDisk(MicrosoftAzurePDto azureSettings, AzureExpandHardDrivePDto input)
		{
			return Run(new StatusPDto(), azureSettings, (azure, status) => azure.expandOSHardDisk(input.MachineName, input.HardDiskSize.ToString()));
		}

		/// <summary>
		/// Takes credentials from the template settings, without a tenant; after a successful
		/// start, the address is looked up in the template's Region.
		/// </summary>
		public override AzureMachineIpAddressPDto StartVirtualMachine(AzureOsTemplatePDto tempSettings, AzureEditVmPDto input)
		{
			return Run(new AzureMachineIpAddressPDto(), tempSettings, (azure, result) =>
				azure.startAzureVM(input.MachineName) && (result.IpAddress = azure.getVMIPAddress(input.MachineName, tempSettings.Region)) != null);
		}

		public override StatusPDto StopVirtualMachine(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input)
		{
			return Run(new StatusPDto(), azureSettings, (azure, status) => azure.stopAzureVM(input.MachineName));
		}

		public override StatusPDto RebootVirtualMachine(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input)
		{
			return Run(new StatusPDto(), azureSettings, (azure, status) => azure.restartAzureVM(input.MachineName));
		}

		/// <summary>
		/// Status: VirtualMachineStates.RunningIaas ("started") for a running machine, StoppedIaas ("off") for a
		/// stopped or deallocated one, else Azure's power state (e.g. "starting").
		/// </summary>
		public override AzureVmStatusPDto GetVMStatus(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input)
		{
			return Run(new AzureVmStatusPDto(), azureSettings, (azure, result) =>
			{
				// A null state from the handler fails the call; states other than those handled
				// below pass through unchanged.
				var state = azure.getVMStatus(input.MachineName);
				switch (state)
				{
					case null: return false;
					case "running": result.Status = VirtualMachineStates.RunningIaas; break;
					case "stopped":
					case "deallocated": result.Status = VirtualMachineStates.StoppedIaas; break;
					default: result.Status = state; break;
				}
				return true;
			});
		}

		/// <summary>
		/// Signs in to the customer's tenant and subscription (the partner's login); no other action is
		/// defined.
		/// </summary>
		public override StatusPDto PerformCSPActions(CSPAzurePDto input)
		{
			// The work always returns true, so the status reports only whether the login
			// succeeded.
			return Run(new StatusPDto(), input.UserName, input.Password, input.TenantId, input.SubscriptionId, (azure, status) => true);
		}

		/// <summary>
		/// The regions of the account the last login chose (AzureRM keeps that context between sessions).
		/// </summary>
		public override AzureRegionsPDto ListAzureRegions()
		{
			// Calls the innermost Run directly, so no login happens in this call.
			return Run(new AzureRegionsPDto(), (azure, result) => (result.Regions = azure.getAzureLocations()) != null);
		}

		private T Run<T>(T result, MicrosoftAzurePDto settings, Func<AzureRmIaaSHandler, T, bool> work) where T : StatusPDto
		{
			return Run(result, settings.UserName, settings.Password, settings.TenantId, settings.SubscriptionId, work);
		}

		/// <summary>
		/// AzureSettingsPDto has no tenant, so null is passed, and the login uses the subscription
		/// form or the plain form.
		/// </summary>
		private T Run<T>(T result, AzureSettingsPDto settings, Func<AzureRmIaaSHandler, T, bool> work) where T : StatusPDto
		{
			return Run(result, settings.UserName, settings.Password, null, settings.SubscriptionId, work);
		}

		/// <summary>
		/// Logs in (with the tenant when one is given, with the subscription when one is given), then runs
		/// the work; a login or step that fails gives the status its error.
		/// </summary>
		private T Run<T>(T result, string userName, string password, string tenantId, string subscriptionId,
			Func<AzureRmIaaSHandler, T, bool> work) where T : StatusPDto
		{
			// With a tenant, the call uses the tenant login (the subscription may be null);
			// otherwise it uses the subscription login if a subscription is set, and the plain
			// login if not. && makes a failed login skip the work and count as a failed step.
			return Run(result, (azure, r) =>
				(!string.IsNullOrEmpty(tenantId) ? azure.LoginToAzure(userName, password, tenantId, subscriptionId)
					: !string.IsNullOrEmpty(subscriptionId) ? azure.loginToAzure(userName, password, subscriptionId)
					: azure.loginToAzure(userName, password))
				&& work(azure, r));
		}

		private T Run<T>(T result, Func<AzureRmIaaSHandler, T, bool> work) where T : StatusPDto
		{
			// One handler is made per call, outside the try, and disposed in finally whether the
			// work succeeded, failed or threw.
			var azure = new AzureRmIaaSHandler();
			try
			{
				if (!work(azure, result))
				{
					// A false from the login or from the work sets code 1001, with the handler's
					// LastError as the description.
					result.ErrorCodeN = 1001;
					result.ErrorDesc = azure.LastError;
				}
			}
			catch (Exception ex)
			{
				// A thrown exception is logged with its stack trace and reported with the same
				// code 1001, using its message as the description.
				_log.LogError(ex.Message, ex.StackTrace);
				result.ErrorCodeN = 1001;
				result.ErrorDesc = ex.Message;
			}
			finally
			{
				azure.dispose();
			}
			// The result is returned in every case, and values the work set before failing stay in
			// it. For example, VmSizes is kept from a template lookup that failed at offers.
			return result;
		}
	}
}
