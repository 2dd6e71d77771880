/*
 * Holds file entries as strings with status, initialised empty rather than null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class FilesPDto : StatusPDto
    {
        public IList<string> Files { get; set; } = new List<string>();
    }
}
