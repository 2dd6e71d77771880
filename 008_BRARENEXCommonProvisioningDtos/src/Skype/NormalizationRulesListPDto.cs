/*
 * Holds NormalizationRulesPDto entries with status; the list starts null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class NormalizationRulesListPDto : StatusPDto
    {
        public List<NormalizationRulesPDto> NormalizationRules { get; set; }
    }
}
