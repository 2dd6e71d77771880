namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
	//Provisioning.Dtos
	///<dtoSync>
	public class ExchangeSyncMailboxesPDto : ExchangeSettingsPDto
	{
		///<summary>
		///userPrincipalName
		///</summary>="UserPrincipalName:"
		public string UserName { get; set; }
		
		///<summary>
		///MailDatabase name
		///</summary>="MailDatabase:"
		public string MailboxDatabase { get; set; }
		
		///<summary>
		///Email
		///</summary>="Email:"
		public string EmailAddress { get; set; }

		///<summary>
		///MailDatabase archive name
		///</summary>="ArchiveDatabase:"
		public string ArchiveMailboxDatabase { get; set; }

		///<summary>
		///MailboxType
		///</summary>="MailboxType:"
		public string MailboxType { get; set; }

		///<summary>
		///IsSharedMailbox
		///</summary>="IsSharedMailbox:"
		public bool IsSharedMailbox { get; set; }

		///<summary>
		///IsArchive
		///</summary>="IsArchive:"
		public bool IsArchiveMailbox { get; set; }

		///<summary>
		///AdSyncUser
		///</summary>="AdSyncUser:"
		public bool AdSyncUser { get; set; }

		///<summary>
		///SamAccountName
		///</summary>="SamAccountName:"
		public string SamAccountName { get; set; }

		///<summary>
		///DisplayName
		///</summary>="DisplayName:"
		public string DisplayName { get; set; }

		///<summary>
		///MailboxSize
		///</summary>="Mbmobilesize:"
		public string MailboxSize { get; set; }

		///<summary>
		///MailboxGuid
		///</summary>="Mailboxguid:"
		public string MailboxGuid { get; set; }

		///<summary>
		///OfficeLocation
		///</summary>="Office:"
		public string OfficeLocation { get; set; }

		///<summary>
		///ArchiveQuota
		///</summary>="Archivequota:"
		public string ArchiveQuota { get; set; }

		///<summary>
		///ArchiveDisabled
		///</summary>="ArchiveDisabled:"
		public bool IsDisabledArchive { get; set; }
	}
}
