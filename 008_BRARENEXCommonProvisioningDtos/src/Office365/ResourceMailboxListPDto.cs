/*
 * Wraps a ResourceMailboxPDto list with two stored counters, RecordCount and DisabledUserCount;
 * neither counter is derived from the list here.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ResourceMailboxListPDto : StatusPDto
    {
        public IList<ResourceMailboxPDto> ResourceMailboxes { get; set; }
        public int RecordCount { get; set; }
        public int DisabledUserCount { get; set; }
    }
}
