/*
 * Status result carrying a list of Skype time zones; TimeZones stays null until set.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeTimeZoneListPDto : StatusPDto
    {
        public SkypeTimeZoneListPDto()
        {
        }

        public IList<SkypeTimeZonePDto> TimeZones { get; set; }
    }
}
