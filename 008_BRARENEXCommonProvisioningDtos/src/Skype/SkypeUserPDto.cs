/*
 * Describes one user for provisioning by adding name, SIP address and password fields to the
 * inherited server settings.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUserPDto : SkypeServerSettingsPDto
    {
        [Logging("UserName")]
        public string UserName { get; set; }
        [Logging("SipAddress")]
        public string SipAddress { get; set; }
        public string SipAddressType { get; set; }
        /// <summary>
        /// Newtonsoft.Json skips this property when writing and reading JSON, so the password never
        /// appears in serialized output.
        /// </summary>
        [JsonIgnore]
        public string Password { get; set; }
        [Logging("DisplayName")]
        public string DisplayName { get; set; }
    }
}
