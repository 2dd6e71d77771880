/*
 * Wraps a list of custom error entries, with no TotalRecords count.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos
{
    public class CustomErrorsPDto : StatusPDto
    {
        public IList<CustomErrorPDto> CustomErrors { get; set; }

    }
}
