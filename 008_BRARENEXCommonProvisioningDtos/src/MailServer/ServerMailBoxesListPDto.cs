/*
 * Holds a server's mailboxes as MailboxPDto entries with status; the list starts null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    public class ServerMailBoxesListPDto : StatusPDto
    {
        public IList<MailboxPDto> Mailboxes { get; set; }
    }
}
