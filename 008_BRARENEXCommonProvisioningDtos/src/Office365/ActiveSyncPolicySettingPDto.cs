/*
 * Names an ActiveSync policy on top of the inherited Exchange settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ActiveSyncPolicySettingPDto : ExchangeSettingsPDto
    {
        public string PolicyName { get; set; }
    }
}
