/*
 * Declares the operations a cloud virtualization worker must provide: reading account and OS
 * template settings, then adding, editing, starting, stopping, rebooting, deleting and querying
 * machines. Each operation takes request DTOs and answers with a result DTO, and every one is left
 * to a subclass.
 */
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure;
using BRARENEX.Common.Logging;

namespace BRARENEX.Worker.CloudVirtualization
{
	public abstract class CloudVirtualizationBase
	{
		/// <summary>
		/// The base never assigns this logger, so it stays null until a subclass sets it.
		/// </summary>
		protected HcLogger _log;

		public abstract MicrosoftAzureDetailsPDto GetAzureSettings(MicrosoftAzurePDto inputModel);

		public abstract MicrosoftAzureDetailsPDto LoadSubscriptionsDetail(MicrosoftAzurePDto inputModel);

		public abstract AzureOsTemplateDetailsPDto GetOsTemplateSettings(AzureOsTemplatePDto inputModel);

		public abstract StatusPDto DeleteVirtualMachine(MicrosoftAzurePDto azureSettings, AzureDeleteVmPDto input);

		/// <summary>
		/// Unlike most machine operations, adding takes AzureSettingsPDto and starting takes
		/// AzureOsTemplatePDto instead of MicrosoftAzurePDto.
		/// </summary>
		public abstract AzureMachineIpAddressPDto AddVirtualMachine(AzureSettingsPDto azureSettings, AzureAddVmPDto input);

		public abstract StatusPDto EditVirtualMachine(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input);

		public abstract StatusPDto ExpandHardDisk(MicrosoftAzurePDto azureSettings, AzureExpandHardDrivePDto input);

		public abstract AzureMachineIpAddressPDto StartVirtualMachine(AzureOsTemplatePDto tempSettings, AzureEditVmPDto input);

		public abstract StatusPDto StopVirtualMachine(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input);

		public abstract StatusPDto RebootVirtualMachine(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input);

		public abstract AzureVmStatusPDto GetVMStatus(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input);

		public abstract StatusPDto PerformCSPActions(CSPAzurePDto input);

		public abstract AzureRegionsPDto ListAzureRegions();

		/// <summary>
		/// Protected and empty, so only subclasses construct it.
		/// </summary>
		protected CloudVirtualizationBase()
		{
		}
	}
}
