/*
 * Holds a list of virtual directories plus a separately set TotalRecords count.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos
{
    public class VirtualDirectoriesPDto : StatusPDto
    {
        public IList<VirtualDirectoryPDto> VirtualDirectories { get; set; }
        public int TotalRecords { get; set; }

    }
}
