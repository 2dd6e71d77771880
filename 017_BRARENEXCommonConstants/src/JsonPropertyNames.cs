/*
 * String constants, one per Exchange mailbox property name, so serialization and lookup code can
 * use names instead of literals. Each value is the same text as its constant name.
 */
namespace BRARENEX.Common.Constants
{
	/// <summary>
	/// Json.NET names of the Exchange mailbox properties; each name equals the property name.
	/// </summary>
	public static class JsonPropertyNames
	{
		public const string UserName = "UserName";
		public const string EmailAddress = "EmailAddress";
		public const string DisplayName = "DisplayName";
		/// <summary>
		/// From TotalItemSize to the end, the names run in reverse ordinal order, ending at
		/// ActiveSyncEnabled. Keep that order when adding a name here.
		/// </summary>
		public const string TotalItemSize = "TotalItemSize";
		public const string SyncMailboxes = "SyncMailboxes";
		public const string StartTime = "StartTime";
		public const string SetLimit = "SetLimit";
		public const string SearchCriteraValue = "SearchCriteraValue";
		public const string SearchCritera = "SearchCritera";
		public const string SamAccountName = "SamAccountName";
		/// <summary>
		/// The protocol switches are spread through the list by that order: POPEnabled, OWAEnabled,
		/// MAPIEnabled, IMAPEnabled and ActiveSyncEnabled.
		/// </summary>
		public const string POPEnabled = "POPEnabled";
		public const string OrganizationOU = "OrganizationOU";
		public const string OfficeLocation = "OfficeLocation";
		public const string OWAEnabled = "OWAEnabled";
		public const string MailboxType = "MailboxType";
		public const string MailboxSize = "MailboxSize";
		public const string MailboxProtocols = "MailboxProtocols";
		public const string MailboxGuid = "MailboxGuid";
		public const string MailboxDatabase = "MailboxDatabase";
		public const string MAPIEnabled = "MAPIEnabled";
		public const string LinkedMasterAccount = "LinkedMasterAccount";
		public const string IsSharedMailbox = "IsSharedMailbox";
		public const string IsDisabledArchive = "IsDisabledArchive";
		public const string IsArchiveMailbox = "IsArchiveMailbox";
		public const string InternalMessage = "InternalMessage";
		public const string IMAPEnabled = "IMAPEnabled";
		public const string ExternalMessage = "ExternalMessage";
		public const string ExternalAudience = "ExternalAudience";
		public const string EndTime = "EndTime";
		public const string AutoReplyState = "AutoReplyState";
		public const string ArchiveQuota = "ArchiveQuota";
		public const string ArchiveMailboxDatabase = "ArchiveMailboxDatabase";
		public const string AdSyncUser = "AdSyncUser";
		public const string ActiveSyncEnabled = "ActiveSyncEnabled";
	}
}
