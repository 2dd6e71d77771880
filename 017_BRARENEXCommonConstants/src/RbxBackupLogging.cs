/*
 * Texts for backup logging: operation type names in lowercase and capitalized forms, status and
 * outcome words, and progress messages for each server role and for websites, DNS zones, mail
 * domains and databases.
 */
namespace BRARENEX.Common.Constants
{
	public class RbxBackupLogging
	{
		/// <summary>
		/// Lowercase and capitalized forms are separate constants; ordinal string equality treats
		/// backup and Backup as different, so each comparison must use the form its data holds.
		/// </summary>
		public const string OperationTypeBackup = "backup";
		public const string OperationTypeBackupCamelCase = "Backup";
		public const string OperationStatusFailed = "Failed";
		/// <summary>
		/// Restore type values here have the same text as the matching ones in RbxRestoreLogging.
		/// </summary>
		public const string OperationTypeRestore = "restore";
		public const string OperationTypeRestoreCamelCase = "Restore";
		public const string StartingBackup = "Starting Server Backup...";
		public const string BackupFinished = "Backup Finished";
		public const string BackupStarted = "Started";
		public const string BackupSuccess = "Success";
		public const string BackupFail = "Failure";
		public const string WebServerBackup = "Taking WebServer Backup...";
		public const string WebspaceBackup = "Taking Webspace Backup...";
		public const string DnsServerBackup = "Taking DnsServer Backup...";
		public const string MailServerBackup = "Taking MailServer Backup...";
		public const string DatabaseServerBackup = "Taking DatabaseServer Backup...";
		public const string WebsitesBackup = "Taking Websites Backup...";
		public const string DnsZonesBackup = "Taking Dns zones Backup...";
		public const string MailDomainsBackup = "Taking Mail domains Backup...";
		public const string DatabasesBackup = "Taking Databases Backup...";
	}
}
