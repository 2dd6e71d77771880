/*
 * Holds Exchange mail domains as ExchangeMailDomainPDto entries with status; the list starts null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangeMailDomainListPDto : StatusPDto
    {
        public IList<ExchangeMailDomainPDto> MailDomains { get; set; }
    }
}
