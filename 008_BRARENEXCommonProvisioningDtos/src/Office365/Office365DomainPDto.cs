/*
 * Holds a single domain name, marked with the Logging attribute under the key "DomainName".
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365DomainPDto
    {
        [Logging("DomainName")]
        public string DomainName { get; set; }
    }
}
