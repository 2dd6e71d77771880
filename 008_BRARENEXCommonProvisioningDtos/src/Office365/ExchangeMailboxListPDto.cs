/*
 * Holds a list of mailbox settings objects with user and disabled-user counts, both set apart from
 * the list and not derived from it.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
public class ExchangeMailboxListPDto : StatusPDto
    { // ExchangeMailboxListPDto
        public List<ExchangeMailboxSettingsPDto> Mailboxes { get; set; }
        public int UserCount { get; set; }
        public int DisabledUserCount { get; set; }
    } // ExchangeMailboxListPDto
}
