/*
 * Carries a list of application pools and a TotalRecords count that nothing here ties to the
 * list's size.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ApplicationPoolsWithVDPDto : StatusPDto
    {
        public IList<ApplicationPoolWithVDPDto> ApplicationPools { get; set; }
        public int TotalRecords { get; set; }

    }
}
