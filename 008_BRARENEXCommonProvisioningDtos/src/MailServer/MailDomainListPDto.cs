/*
 * Holds mail domains as MailDomainPDto entries with status; the list starts null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    public class MailDomainListPDto : StatusPDto
    {
        public IList<MailDomainPDto> MailDomains { get; set; }
    }
}
