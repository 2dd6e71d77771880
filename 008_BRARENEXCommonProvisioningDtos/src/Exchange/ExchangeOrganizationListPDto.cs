/*
 * Wraps a list of OrganizationPDto entries on top of the members inherited from
 * ExchangeSettingsPDto.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeOrganizationListPDto : ExchangeSettingsPDto
    {
        public ExchangeOrganizationListPDto()
        {
        }

        public List<OrganizationPDto> Organizations { get; set; }
    }
}
