namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    /// <summary>
    /// A new virtual machine: its name, size (InstanceType), OS disk size in GB (0 keeps the image's),
    /// administrator and owner, from the image and region of the template fields.
    /// </summary>
    public class AzureAddVmPDto : AzureOsTemplatePDto
    {
        public string MachineName { get; set; }
        public string InstanceType { get; set; }
        public int HardDiskSize { get; set; }
        public string AdminUserName { get; set; }
        public string AdminPassword { get; set; }
        public string OwnerName { get; set; }
    }
}
