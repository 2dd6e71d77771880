
/*
 * Holds an Exchange migration endpoint's settings, including login credentials, and derives from
 * StatusPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangeMigrationEndpointPDto : StatusPDto
    {
        public string EndpointName { get; set; }

        public string RemoteServer { get; set; }

        public string EmailAddress { get; set; }

        public string PrivilegedUserLogin { get; set; }

        public string PrivilegedUserPassword { get; set; }

        /// <summary>
        /// Unset, both concurrency limits default to 0, and nothing here checks their range.
        /// </summary>
        public int MaxConcurrentIncrementalSyncs { get; set; }

        public int MaxConcurrentMigrations { get; set; }
    }
}
