using BRARENEX.Common.Constants;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// Class ExchangeSyncMailboxesPDto.
    /// </summary>
    public class ExchangeSyncMailboxesPDto : ExchangeSettingsPDto
    {
        #region Properties
        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.UserName)]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the name of the mailbox database.
        /// </summary>
        /// <value>The name of the mailbox database.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.MailboxDatabase)]
        public string MailboxDatabase { get; set; }

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        /// <value>The email address.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.EmailAddress)]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the name of the Archive mailbox database.
        /// </summary>
        /// <value>The name of the Archive mailbox database.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.ArchiveMailboxDatabase)]
        public string ArchiveMailboxDatabase { get; set; }

        /// <summary>
        /// Gets or sets the type of the mailbox.
        /// </summary>
        /// <value>The type of the mailbox.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.MailboxType)]
        public string MailboxType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is archive mailbox.
        /// </summary>
        /// <value><c>true</c> if this instance is archive mailbox; otherwise, <c>false</c>.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.IsArchiveMailbox)]
        public bool IsArchiveMailbox { get; set; } = false;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is shared mailbox.
        /// </summary>
        /// <value><c>true</c> if this instance is shared mailbox; otherwise, <c>false</c>.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.IsSharedMailbox)]
        public bool IsSharedMailbox { get; set; } = false;

        /// <summary>
        /// Gets or sets a value indicating whether [ad synchronize user].
        /// </summary>
        /// <value><c>true</c> if [ad synchronize user]; otherwise, <c>false</c>.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.AdSyncUser)]
        public bool AdSyncUser { get; set; } = false;

        /// <summary>
        /// Gets or sets the name of the sam account.
        /// </summary>
        /// <value>The name of the sam account.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.SamAccountName)]
        public string SamAccountName { set; get; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>The display name.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.DisplayName)]
        public string DisplayName { set; get; }

        /// <summary>
        /// Gets or sets the size of the mailbox.
        /// </summary>
        /// <value>The size of the mailbox.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.MailboxSize)]
        public string MailboxSize { set; get; }

        /// <summary>
        /// Gets or sets the unique mailbox guid.
        /// </summary>
        /// <value>The mailbox guid.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.MailboxGuid)]
        public string MailboxGuid { set; get; }

        /// <summary>
        /// Gets or sets the office location.
        /// </summary>
        /// <value>The office location.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.OfficeLocation)]
        public string OfficeLocation { set; get; }

        /// <summary>
        /// Gets or sets the Archive quota.
        /// </summary>
        /// <value>The archive quota.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.ArchiveQuota)]
        public string ArchiveQuota { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is archive disable.
        /// </summary>
        /// <value><c>true</c> if this instance is archive disable; otherwise, <c>false</c>.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.IsDisabledArchive)]
        public bool IsDisabledArchive { get; set; } = false;

        #endregion Properties
    }
}
