/*
 * Status result carrying per-mailbox protocol settings.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
	//Provisioning.Dtos
    ///<dtoSync>
    public class ExchangeMailboxesProtocolListPDto : StatusPDto
	{
	    public ExchangeMailboxesProtocolListPDto()
	    {
	        // Starts empty so callers can enumerate or add without a null check; the public setter
	        // can still replace it.
	        MailboxProtocols = new List<ExchangeMailboxProtocolPDto>();
	    }
		///<summary>
		///Mailbox Properties
		///</summary>="MailboxProtocolResult:"
	    public List<ExchangeMailboxProtocolPDto> MailboxProtocols { get; set; }
	}

}
