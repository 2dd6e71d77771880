/*
 * Status result carrying the synchronized mailbox entries.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
	//Provisioning.Dtos
    ///<dtoSync>
    public class ExchangeSyncMailboxesListPDto : StatusPDto
	{
	    public ExchangeSyncMailboxesListPDto()
	    {
			// Initialized empty so a result with no mailboxes still has an enumerable list.
			SyncMailboxes = new List<ExchangeSyncMailboxesPDto>();
	    }

		///<summary>
		///Mailbox Properties
		///</summary>="SyncResult:"
		public List<ExchangeSyncMailboxesPDto> SyncMailboxes { get; set; }
	}
}
