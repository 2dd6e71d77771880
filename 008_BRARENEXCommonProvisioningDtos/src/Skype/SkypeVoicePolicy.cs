/*
 * Dial plan data. DialPlanPolicyPDto describes one plan and its normalization rules, and
 * DialPlanPolicyListPDto carries a set of plans along with its StatusPDto members.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class DialPlanPolicyPDto
    {
        public DialPlanPolicyPDto()
        {
        }

        [Logging("Name")]
        public string Name
        {
            get;
            set;
        }

        public string SimpleName
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public string DialinConferencingRegion
        {
            get;
            set;
        }

        [Logging("ExternalAccessPrefix")]
        public string ExternalAccessPrefix
        {
            get;
            set;
        }
        /// <summary>
        /// A public field with no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public List<NormalizationRulesPDto> NormalizationRules;
    }

    public class DialPlanPolicyListPDto : StatusPDto
    {
        public List<DialPlanPolicyPDto> DialPlanPolicy;
    }
}
