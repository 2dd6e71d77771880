/*
 * Gathers the settings for web statistics on one site: server type, Perl path, site, log and
 * domain folders, admin and domain credentials, and remote ids. It inherits StatusPDto and also
 * holds a separate StatusPDto in OperationMessage, so one object carries two status values that
 * callers must not confuse.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class WebStatPDto : StatusPDto
	{
		public string StatsServerType { get; set; }
		public string PerlPath { get; set; }
        public string WebsiteName { get; set; }
        public string WebsitePath { get; set; }
			public string AnonymousUser { get; set; }
			public string VirtualDirectoryName { get; set; }
        public string LogPath { get; set; }
			public bool IsEnterpriseVersion { get; set; }
			public string AdminName { get; set; }
        public string ServerIp { get; set; }
        /// <summary>
        /// Port is kept as text, so any numeric check falls to the code that reads it.
        /// </summary>
        public string Port { get; set; }
        public string AdminPassword { get; set; }
        public string SmarterLogPath { get; set; }
        public string DomainUser { get; set; }
        public string DomainUserPassword { get; set; }
        public bool IsDedicated { get; set; }
        public string WebserverConfigFile { get; set; }
		public string DcName { get; set; }
		public string SourceAwstatsPath { get; set; }
        /// <summary>
        /// Two remote ids are carried side by side; nothing here links or checks them.
        /// </summary>
        public long InstanceSiteRemoteId { get; set; }
        public long RemoteId { get; set; }
        public string SiteDomainName { get; set; }
        public string DomainName { get; set; }
        public string DomainDirectory { get; set; }
        public string SiteDirectory { get; set; }
        public string HostWebAPIConstants { get; set; }
        /// <summary>
        /// Outcome of the last operation run with these settings.
        /// </summary>
        public StatusPDto OperationMessage { get; set; }

	}
}
