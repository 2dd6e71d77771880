/*
 * Returns Exchange recipient entries with an OrganizationOU string and the status fields inherited
 * from StatusPDto.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangeRecipientListPDto : StatusPDto
    {
        public IList<ExchangeRecipientPDto> ExchangeRecipients { get; set; }
        public string OrganizationOU { get; set; }

    }
}
