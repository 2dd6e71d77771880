/*
 * Holds SystemServicePDto entries with status; the list starts empty rather than null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.ServerInfo
{
    public class SystemServicesPDto : StatusPDto
    {
        public IList<SystemServicePDto> Services { get; set; } = new List<SystemServicePDto>();
    }
}
