/*
 * Holds a List of user DTOs, which starts empty rather than null, beside the inherited StatusPDto
 * members.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class ActiveDirectoryUsersListPDto : StatusPDto
    {
        public List<ActiveDirectoryUserPDto> List { get; set; } = new List<ActiveDirectoryUserPDto>();
    }
}
