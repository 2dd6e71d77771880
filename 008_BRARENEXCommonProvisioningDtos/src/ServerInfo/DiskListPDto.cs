/*
 * Pairs a list of disks with a record count; TotalRecords is set on its own and is not tied to
 * Disk.Count.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.ServerInfo
{

    public class DiskListPDto
    {

        public IList<DiskPDto> Disk { get; set; }
        public int TotalRecords { get; set; }
    }
}
