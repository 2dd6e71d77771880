/*
 * Adds a mailbox's numeric id, which starts at 0, and its SamAccountName to StatusPDto fields.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
	public class MailboxStatusPDto : StatusPDto
	{
		public int MailboxId
		{
			get;
			set;
		}

		public string SamAccountName
		{
			get;
			set;
		}
	}
}
