/*
 * Reports a backup path and role name list, extending StatusPDto.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class RbxBackupExistencePDto : StatusPDto
    {   
        public string BackupPath { get; set; }
        public IList<string> Roles { get; set; }
    }
}
