/*
 * Describes one ActiveSync entry on top of the ExchangeMailboxSettingsPDto fields, mixing a bool
 * flag with yes/no-like values held as strings.
 */
using BRARENEX.Common;
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos
{
	public class MailboxActiveSyncSettingsPDto : ExchangeMailboxSettingsPDto
	{
		[LoggingAttribute("IsActivated")]
		public bool IsActivated
		{
			get;
			set;
		}

		public string ActiveSyncMailboxPolicy
		{
			get;
			set;
		}

		[LoggingAttribute("DisplayName")]
		public string DisplayName
		{
			get;
			set;
		}

		/// <summary>
		/// ActivesyncEnabled and IsDefault are strings, unlike IsActivated, so any text is accepted
		/// and callers must interpret it.
		/// </summary>
		[LoggingAttribute("ActivesyncEnabled")]
		public string ActivesyncEnabled
		{
			get;
			set;
		}

		public string IsDefault
		{
			get;
			set;
		}

		public string Identity
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}
	}
}
