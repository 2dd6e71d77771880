/*
 * Texts for restore logging: the operation type, status words from Started through In Progress and
 * Almost Completed to Restore Completed, outcome words, and progress messages for server roles,
 * webspace, FTP accounts, websites, DNS zones, mail domains and databases.
 */
namespace BRARENEX.Common.Constants
{
	public class RbxRestoreLogging
	{
		public const string OperationTypeRestore = "restore";
		public const string StartingRestore = "Starting Server Restore...";
		public const string RestoreFinished = "Restore Finished";
		/// <summary>
		/// Started and In Progress have the same text as BackupStarted and
		/// PstExportStatus.InProgress, so a status string alone does not show which operation
		/// produced it.
		/// </summary>
		public const string RestoreStarted = "Started";
		public const string RestoreInProgress = "In Progress";
		public const string RestoreAlmostCompleted = "Almost Completed";
		public const string RestoreCompleted = "Restore Completed";
		public const string RestoreSuccess = "Success";
		public const string RestoreFail = "Failure";
		public const string WebServerRestore = "Restoring WebServer...";
		public const string DnsServerRestore = "Restoring DnsServer...";
		public const string MailServerRestore = "Restoring MailServer...";
		public const string DatabaseServerRestore = "Restoring DatabaseServer...";
		public const string WebspaceRestore = "Restoring Webspace...";
		public const string FtpAccountsRestore = "Restoring Ftp Accounts...";
		public const string WebsitesRestore = "Restoring Websites...";
		public const string DnsZonesRestore = "Restoring Dns zones...";
		public const string MailDomainsRestore = "Restoring Mail domains...";
		public const string DatabasesRestore = "Restoring Databases...";
	}
}
