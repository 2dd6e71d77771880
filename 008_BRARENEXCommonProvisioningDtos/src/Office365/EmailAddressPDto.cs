/*
 * Carries email addresses as JSON, either as one address with its primary and external flags or as
 * a list of them, and both types derive from StatusPDto. The constructors only preset fields for
 * callers that build results in code; deserialization uses the empty one.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class EmailAddressPDto : StatusPDto
    {
        [JsonProperty("EmailAddress")]
        public string EmailAddress { get; set; }

        [JsonProperty("IsPrimary")]
        public bool IsPrimary { get; set; }

        [JsonProperty("IsExternal")]
        public bool IsExternal { get; set; }

        public EmailAddressPDto() { }

        /// <summary>
        /// IsExternal keeps its default of false here, so passing an address with true gives a
        /// primary, non-external entry.
        /// </summary>
        public EmailAddressPDto(string emailAddress, bool isPrimary) {
            EmailAddress = emailAddress;
            IsPrimary = isPrimary;
        }

        public EmailAddressPDto(string emailAddress, bool isPrimary, bool isExternal)
        {
            EmailAddress = emailAddress;
            IsPrimary = isPrimary;
            IsExternal = isExternal;
        }
    }

    public class EmailAddressListPDto : StatusPDto
    {
        [JsonProperty("EmailAddresses")]
        public IList<EmailAddressPDto> EmailAddresses { get; set; }
    }
}
