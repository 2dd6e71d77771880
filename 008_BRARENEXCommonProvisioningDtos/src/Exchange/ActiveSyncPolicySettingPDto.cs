/*
 * Carries an ActiveSync policy name as a plain get/set property on top of the inherited Exchange
 * settings, tagging it with a Logging attribute keyed by its own name.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ActiveSyncPolicySettingPDto : ExchangeSettingsPDto
    {
        private string policyName;
        /// <summary>
        /// Policy Name
        /// </summary>
        [Logging(nameof (PolicyName))]
        public string PolicyName
        {
            get
            {
                return policyName;
            }
            set
            {
                policyName = value;
            }
        }
        /// <summary>
        /// Sets nothing itself, so PolicyName stays null until it is assigned.
        /// </summary>
        public ActiveSyncPolicySettingPDto()
        {
        }
    }
}
