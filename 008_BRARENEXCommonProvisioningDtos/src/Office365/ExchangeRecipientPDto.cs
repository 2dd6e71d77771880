/*
 * Maps a recipient's identity fields to and from JSON, and unlike the other types here it does not
 * derive from StatusPDto.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangeRecipientPDto
    {
        /// <summary>
        /// The property is EmailAddress in code but binds to the JSON key "PrimarySmtpAddress".
        /// </summary>
        [JsonProperty("PrimarySmtpAddress")]
        public string EmailAddress { get; set; }

        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("DistinguishedName")]
        public string DistinguishedName { get; set; }

        [JsonProperty("SamAccountName")]
        public string SamAccountName { get; set; }

        /// <summary>
        /// A missing key leaves this false when deserializing.
        /// </summary>
        [JsonProperty("IsExcludedFromServingHierarchy")]
        public bool IsExcludedFromServingHierarchy { get; set; }
        public ExchangeRecipientPDto()
        {
        }

        /// <summary>
        /// The senderDisplayName argument lands in DisplayName, and the remaining fields stay null
        /// or false.
        /// </summary>
        public ExchangeRecipientPDto(string emailAddress, string senderDisplayName)
        {
            EmailAddress = emailAddress;
            DisplayName = senderDisplayName;
        }
    }
}
