/*
 * Pairs a list of MailboxActiveSyncSettingsPDto items and a Username with StatusPDto fields; the
 * list starts null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos
{
	public class MailboxActiveSyncSettingsListPDto : StatusPDto
	{
		public IList<MailboxActiveSyncSettingsPDto> ActiveSyncSettings
		{
			get;
			set;
		}

		public string Username
		{
			get;
			set;
		}
	}
}
