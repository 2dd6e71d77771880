/*
 * Wraps a list of indirect resellers with the status fields inherited from StatusPDto.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365CustomersIndirectResellersListPDto : StatusPDto
    {
        public List<Office365CustomersIndirectResellersPDto> Resellers { get; set; }
    }
}
