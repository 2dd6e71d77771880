/*
 * Wraps a list of HostHeaderPDto entries with the inherited StatusPDto fields. The list stays null
 * until it is assigned.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos
{
    public class HostHeadersPDto : StatusPDto
    {
        public IList<HostHeaderPDto> HostHeaders { get; set; }
    }
}
