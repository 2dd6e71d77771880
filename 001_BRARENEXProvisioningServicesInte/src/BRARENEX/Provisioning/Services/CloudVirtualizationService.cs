/*
 * Forwards each virtual-machine request to the worker that CloudVirtualizationFactory.Create
 * returns for a provider string. That string is the Provider of the first argument, or is passed
 * directly for ListAzureRegions. A worker is requested for every call and not kept. The settings
 * DTO goes to it again as an argument next to any operation DTO, and answers and exceptions pass
 * back unchanged.
 */
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.CloudVirtualization;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// Cloud virtual machines: each operation goes to the worker CloudVirtualizationFactory gives for the
    /// Provider of its settings (Providers.Azure).
    /// </summary>
    public class CloudVirtualizationService : ICloudVirtualizationService
    {
        public MicrosoftAzureDetailsPDto GetAzureSettings(MicrosoftAzurePDto inputModel)
        {
            return CloudVirtualizationFactory.Create(inputModel.Provider).GetAzureSettings(inputModel);
        }

        public MicrosoftAzureDetailsPDto LoadSubscriptionsDetail(MicrosoftAzurePDto inputModel)
        {
            return CloudVirtualizationFactory.Create(inputModel.Provider).LoadSubscriptionsDetail(inputModel);
        }

        public AzureOsTemplateDetailsPDto GetOsTemplateSettings(AzureOsTemplatePDto inputModel)
        {
            return CloudVirtualizationFactory.Create(inputModel.Provider).GetOsTemplateSettings(inputModel);
        }

        /// <summary>
        /// azureSettings both chooses the worker through its Provider and goes to it beside input,
        /// which describes the machine. The edit, disk, stop, reboot and status calls below follow
        /// the same pattern.
        /// </summary>
        public StatusPDto DeleteVirtualMachine(MicrosoftAzurePDto azureSettings, AzureDeleteVmPDto input)
        {
            return CloudVirtualizationFactory.Create(azureSettings.Provider).DeleteVirtualMachine(azureSettings, input);
        }

        /// <summary>
        /// Settings arrive as AzureSettingsPDto here rather than MicrosoftAzurePDto. The answer is
        /// an AzureMachineIpAddressPDto, as it is for StartVirtualMachine.
        /// </summary>
        public AzureMachineIpAddressPDto AddVirtualMachine(AzureSettingsPDto azureSettings, AzureAddVmPDto input)
        {
            return CloudVirtualizationFactory.Create(azureSettings.Provider).AddVirtualMachine(azureSettings, input);
        }

        public StatusPDto EditVirtualMachine(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input)
        {
            return CloudVirtualizationFactory.Create(azureSettings.Provider).EditVirtualMachine(azureSettings, input);
        }

        public StatusPDto ExpandHardDisk(MicrosoftAzurePDto azureSettings, AzureExpandHardDrivePDto input)
        {
            return CloudVirtualizationFactory.Create(azureSettings.Provider).ExpandHardDisk(azureSettings, input);
        }

        /// <summary>
        /// The provider is read from the OS template settings, which then go to the worker together
        /// with the edit DTO.
        /// </summary>
        public AzureMachineIpAddressPDto StartVirtualMachine(AzureOsTemplatePDto tempSettings, AzureEditVmPDto input)
        {
            return CloudVirtualizationFactory.Create(tempSettings.Provider).StartVirtualMachine(tempSettings, input);
        }

        public StatusPDto StopVirtualMachine(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input)
        {
            return CloudVirtualizationFactory.Create(azureSettings.Provider).StopVirtualMachine(azureSettings, input);
        }

        public StatusPDto RebootVirtualMachine(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input)
        {
            return CloudVirtualizationFactory.Create(azureSettings.Provider).RebootVirtualMachine(azureSettings, input);
        }

        public AzureVmStatusPDto GetVMStatus(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input)
        {
            return CloudVirtualizationFactory.Create(azureSettings.Provider).GetVMStatus(azureSettings, input);
        }

        public StatusPDto PerformCSPActions(CSPAzurePDto input)
        {
            return CloudVirtualizationFactory.Create(input.Provider).PerformCSPActions(input);
        }

        /// <summary>
        /// Takes a bare provider string. The worker's ListAzureRegions gets no argument, so the
        /// regions come from the worker alone.
        /// </summary>
        public AzureRegionsPDto ListAzureRegions(string provider)
        {
            return CloudVirtualizationFactory.Create(provider).ListAzureRegions();
        }
    }
}
