using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
public class ExchangeMailboxSettingsPDto : ExchangeOrganizationPDto
    { // ExchangeMailboxSettingsPDto
        public string MailDomainName { get; set; }
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// JsonIgnore leaves the password out of serialized JSON and ignores it on deserialization,
        /// so it must be set in code rather than arrive by JSON.
        /// </summary>
        [JsonIgnore]
        public string UserPassword { get; set; }
        public string MailboxDatabase { get; set; }
        public string GroupName { get; set; }
        public string LicenseSku { get; set; }
        public string EmailAddress { get; set; }
        public string MailboxType { get; set; }
        /// <summary>
        /// Shared, archive and ActiveSync flags default to false, false and true when left unset.
        /// </summary>
        public bool IsSharedMailbox { get; set; } = false;
        public bool IsArchiveMailbox { get; set; } = false;
        public bool IsActiveSyncEnabled { get; set; } = true;
        public string MailboxGuid { get; set; }
        public string UserPrincipalName { get; set; }
        public string ArchiveMailboxDatabase { get; set; }
        public string CustomSamAccount { get; set; }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// Name and value of a lookup, used as a pair.
        /// </summary>
        // SearchCriteria and SearchCriteriaValue are ExchangeOrganizationPDto's (declared twice they made the schema ambiguous).
    } // ExchangeMailboxSettingsPDto
}
