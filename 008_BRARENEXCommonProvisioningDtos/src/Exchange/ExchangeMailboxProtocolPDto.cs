using BRARENEX.Common.Constants;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// Class ExchangeMailboxProtocolPDto.
    /// </summary>
    public class ExchangeMailboxProtocolPDto : ExchangeSettingsPDto
    {
        #region Properties

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.UserName)]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        /// <value>The email address.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.EmailAddress)]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>Basic Display Name</value>
        [JsonProperty(PropertyName = JsonPropertyNames.DisplayName)]
        public string DisplayName { set; get; }

        /// <summary>
        /// Gets or sets the owa enabled.
        /// </summary>
        /// <value>The owa enabled.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.OWAEnabled)]
        public string OWAEnabled { set; get; }

        /// <summary>
        /// Gets or sets the pop enabled.
        /// </summary>
        /// <value>The pop enabled.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.POPEnabled)]
        public string POPEnabled { set; get; }

        /// <summary>
        /// Gets or sets the imap enabled.
        /// </summary>
        /// <value>The imap enabled.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.IMAPEnabled)]
        public string IMAPEnabled { set; get; }
            
        /// <summary>
        /// Gets or sets the mapi enabled.
        /// </summary>
        /// <value>The mapi enabled.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.MAPIEnabled)]
        public string MAPIEnabled { set; get; }

        /// <summary>
        /// Gets or sets the active synchronize enabled.
        /// </summary>
        /// <value>The active synchronize enabled.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.ActiveSyncEnabled)]
        public string ActiveSyncEnabled { set; get; }

        /// <summary>
        /// Gets or sets the linked master account.
        /// </summary>
        /// <value>The linked master account.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.LinkedMasterAccount)]
        public string LinkedMasterAccount { set; get; }

        /// <summary>
        /// Gets or sets the total size of the item.
        /// </summary>
        /// <value>The total size of the item.</value>
        [JsonProperty(PropertyName = JsonPropertyNames.TotalItemSize)]
        public double TotalItemSize { set; get; }

        #endregion Properties
    }
}
