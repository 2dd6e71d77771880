/*
 * Holds a journal rule's settings and those of its target mailbox on top of the
 * ExchangeOrganizationPDto fields; MailboxSize and MailboxQuota stay unparsed strings.
 */
using BRARENEX.Common;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
	public class JournalRulePDto : ExchangeOrganizationPDto
	{
		[LoggingAttribute("JournalingMailbox")]
		public string JournalingMailbox
		{
			get;
			set;
		}

		public string JournalingMailboxPassword
		{
			get;
			set;
		}

		[LoggingAttribute("MailboxDatabase")]
		public string MailboxDatabase
		{
			get;
			set;
		}

		/// <summary>
		/// EnableJournalRule and IsEnabled are separate flags; nothing here keeps them in step, and
		/// only IsEnabled carries LoggingAttribute.
		/// </summary>
		public bool EnableJournalRule
		{
			get;
			set;
		}

		[LoggingAttribute("IsEnabled")]
		public bool IsEnabled
		{
			get;
			set;
		}

		public string MailboxSize
		{
			get;
			set;
		}

		public string MailboxQuota
		{
			get;
			set;
		}

		public string JournalRuleName
		{
			get;
			set;
		}
	}
}
