/*
 * Describes a Skype response group on top of server settings: its name, identity, description,
 * agent alert time, policy and routing strings, distribution group address and enterprise voice
 * users.
 */
using System.Collections.Generic;


namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeResponseGroupPDto : SkypeServerSettingsPDto
    {
        /// <summary>
        /// Only GroupName and DistributionGroupAddress carry the Exchange Logging attribute.
        /// </summary>
        [Exchange.Logging("GroupName")]
        public string GroupName { get; set; }
        public string GroupIdentity { get; set; }
        public string Description { get; set; }
        public int AgentAlertTime { get; set; }
        public string ParticipationPolicy { get; set; }
        public string RoutingMethod { get; set; }

        [Exchange.Logging("DistributionGroupAddress")]
        public string DistributionGroupAddress { get; set; }
        public List<string> EnterpriseVoiceUsers { get; set; }
    }
}
