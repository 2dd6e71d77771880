/*
 * Wraps a list of archive mailbox records with the inherited status fields; the list stays null
 * until assigned.
 */
using BRARENEX.Common.Constants;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ExchangeArchiveMailboxListPDto : StatusPDto
    {
        public List<ExchangeArchiveMailboxPDto> ArchiveMailboxes { get; set; }
    }
}
