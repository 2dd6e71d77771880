/*
 * Holds the inputs for public folder operations, extending ExchangeOrganizationPDto with folder,
 * mailbox, domain, OU, permission and database values. Every value is a string except the
 * DoForAllUsers flag, so no format is checked at this level.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangePFSettingPDto : ExchangeOrganizationPDto
    {
        [JsonProperty("PFName")]
        public string PFName { get; set; }

        [JsonProperty("PFMailbox")]
        public string PFMailbox { get; set; }

        [JsonProperty("MailDomain")]
        public string MailDomain { get; set; }

        [JsonProperty("EmailID")]
        public string EmailID { get; set; }

        /// <summary>
        /// The property is OUPath in code but is read and written under the JSON key "OU", so
        /// renaming the property alone leaves the payload unchanged.
        /// </summary>
        [JsonProperty("OU")]
        public string OUPath { get; set; }

        [JsonProperty("TargetOU")]
        public string TargetOU { get; set; }

        [JsonProperty("AccessRight")]
        public string AccessRight { get; set; }

        /// <summary>
        /// NewAccessRight and OldAccessRight are separate strings beside AccessRight; nothing here
        /// ties them together or checks that they differ.
        /// </summary>
        [JsonProperty("NewAccessRight")]
        public string NewAccessRight { get; set; }

        [JsonProperty("OldAccessRight")]
        public string OldAccessRight { get; set; }

        [JsonProperty("MailboxDatabase")]
        public string MailboxDatabase { get; set; }

        [JsonProperty("DoForAllUsers")]
        public bool DoForAllUsers { get; set; }

        [JsonProperty("PublicFolderType")]
        public string PublicFolderType { get; set; }

        [JsonProperty("ClientEmailAddress")]
        public string ClientEmailAddress { get; set; }
    }
}
