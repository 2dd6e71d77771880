/*
 * Holds one named rule's settings as plain text fields and an Enabled flag, on top of the
 * ExchangeOrganizationPDto fields; only RuleName and Enabled carry LoggingAttribute.
 */
using BRARENEX.Common;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
	public class BlockedDomainsRulePDto : ExchangeOrganizationPDto
	{
		[LoggingAttribute("RuleName")]
		public string RuleName
		{
			get;
			set;
		}

		public string Comments
		{
			get;
			set;
		}

		public string RejectMessageReasonText
		{
			get;
			set;
		}

		public string SentToScope
		{
			get;
			set;
		}

		public string SentToMemberOf
		{
			get;
			set;
		}

		/// <summary>
		/// A single string holds the address patterns; nothing here splits or checks it.
		/// </summary>
		public string FromAddressMatchesPatterns
		{
			get;
			set;
		}

		[LoggingAttribute("Enabled")]
		public bool Enabled
		{
			get;
			set;
		}
	}
}
