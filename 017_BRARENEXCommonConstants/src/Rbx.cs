/*
 * Central string constants for server backups: target types, file filters, schedule frequencies,
 * weekday names, backup scopes, a directory prefix and display names for four server roles.
 * Because they are const, each value is copied into calling assemblies at compile time, so
 * changing one means rebuilding every caller.
 */
namespace BRARENEX.Common.Constants
{
	public class Rbx
	{
		public const string BackupTypeNetwork = "Unc";
		public const string BackupTypeLocal = "Local";
		public const string BackupTypeFtp = "Ftp";
		public const string FilterExcept = "EXCEPT";
		public const string FilterLog = "*.log";
		public const string HcAdminUser = "HCAdministrator";
		public const string Admin = "ADMIN";
		public const string ExceptionFilterTypeNone = "None";
		public const string ExceptionFilterTypeAll = "ALL";
		/// <summary>
		/// One string holding three wildcard patterns separated by semicolons; FilterLog matches
		/// only the first of them.
		/// </summary>
		public const string ExceptFiles = "*.log;*.bak;*.tmp";
		public const string FrequencyDaily = "Daily";
		public const string FrequencyWeekly = "Weekly";
		public const string FrequencyMonthly = "Monthly";
		/// <summary>
		/// Weekday names are all uppercase, unlike the capitalized frequency names above.
		/// </summary>
		public const string Sunday = "SUNDAY";
		public const string Monday = "MONDAY";
		public const string Tuesday = "TUESDAY";
		public const string Wednesday = "WEDNESDAY";
		public const string Thursday = "THURSDAY";
		public const string Friday = "FRIDAY";
		public const string Saturday = "SATURDAY";
		public const string Webspace = "webspace";
		public const string Iis = "iis";
		public const string Both = "both";
		/// <summary>
		/// A prefix ending in a hyphen rather than a complete directory name.
		/// </summary>
		public const string HcBackupDirectory = "HCBackup-";
		public const string WebServerDisplayName = "Web Server";
		public const string DnsServerDisplayName = "DNS Server";
		public const string MailServerDisplayName = "Mail Server";
		public const string DatabaseServerDisplayName = "Database Server";
	}
}
