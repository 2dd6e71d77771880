/*
 * Declares the WCF contract for Azure work: reading subscription and OS template settings,
 * managing virtual machines, running CSP actions and listing regions. Most VM operations take a
 * settings DTO plus an operation DTO, which WCF wraps together into one request message.
 */
using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure;
namespace BRARENEX.Provisioning.Services.Interfaces
{
    [ServiceContract]
    public interface ICloudVirtualizationService
    {
        [OperationContract]
        MicrosoftAzureDetailsPDto GetAzureSettings(MicrosoftAzurePDto inputModel);

        [OperationContract]
        MicrosoftAzureDetailsPDto LoadSubscriptionsDetail(MicrosoftAzurePDto inputModel);

        [OperationContract]
        AzureOsTemplateDetailsPDto GetOsTemplateSettings(AzureOsTemplatePDto inputModel);

        [OperationContract]
        StatusPDto DeleteVirtualMachine(MicrosoftAzurePDto azureSettings, AzureDeleteVmPDto input);

        /// <summary>
        /// AddVirtualMachine takes AzureSettingsPDto and StartVirtualMachine takes
        /// AzureOsTemplatePDto instead of MicrosoftAzurePDto, so callers build a different settings
        /// object for these two; both return the machine's IP address DTO.
        /// </summary>
        [OperationContract]
        AzureMachineIpAddressPDto AddVirtualMachine(AzureSettingsPDto azureSettings, AzureAddVmPDto input);

        [OperationContract]
        StatusPDto EditVirtualMachine(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input);

        [OperationContract]
        StatusPDto ExpandHardDisk(MicrosoftAzurePDto azureSettings, AzureExpandHardDrivePDto input);

        [OperationContract]
        AzureMachineIpAddressPDto StartVirtualMachine(AzureOsTemplatePDto tempSettings, AzureEditVmPDto input);

        [OperationContract]
        StatusPDto StopVirtualMachine(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input);

        [OperationContract]
        StatusPDto RebootVirtualMachine(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input);

        [OperationContract]
        AzureVmStatusPDto GetVMStatus(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input);

        [OperationContract]
        StatusPDto PerformCSPActions(CSPAzurePDto input);

        /// <summary>
        /// The only operation here keyed by a bare string; the contract does not constrain the
        /// provider value.
        /// </summary>
        [OperationContract]
        AzureRegionsPDto ListAzureRegions(string provider);
    }
}
