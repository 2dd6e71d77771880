/*
 * Extends ExchangeSettingsPDto with a policy name, which carries a Logging attribute tagged
 * PolicyName.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangePolicySettingPDto :ExchangeSettingsPDto
    {
        [Logging("PolicyName")]
        public string PolicyName { get; set; }

        public ExchangePolicySettingPDto() { }
    }
}
