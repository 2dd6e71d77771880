/*
 * Wraps migration users in a StatusPDto-derived result, and the list stays null until assigned.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class MigrationUserListPDto : StatusPDto
    {
        public MigrationUserListPDto() { }

        public IList<MigrationUserPDto> MigrationUsers { get; set; }
    }
}
