using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    /// <summary>
    /// Azure's image library at the level the template names: the publishers of its region, the offers of
    /// its publisher, the SKUs of its offer and the versions of its SKU, with the machine sizes of the region.
    /// </summary>
    public class AzureOsTemplateDetailsPDto : StatusPDto
    {
        public List<string> Publishers { get; set; }
        public List<string> Offers { get; set; }
        public List<string> Skus { get; set; }
        public List<string> Versions { get; set; }
        public List<string> VmSizes { get; set; }
    }
}
