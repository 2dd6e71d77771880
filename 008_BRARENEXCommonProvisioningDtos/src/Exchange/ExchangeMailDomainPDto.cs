/*
 * Names a mail domain and its type for an Exchange organization, and tags both with
 * LoggingAttribute.
 */
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ExchangeMailDomainPDto : ExchangeOrganizationPDto
    {
        [LoggingAttribute("MailDomain")]
        public string MailDomain { get; set; }
        [LoggingAttribute("MailDomainType")]
        public string MailDomainType { get; set; }
        /// <summary>
        /// IsDisable defaults to true, so a new instance counts as disabled until it is set to
        /// false.
        /// </summary>
        public bool IsDisable { get; set; } = true;
    }
}
