/*
 * Groups bulk user entries under one set of Skype server settings.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeBulkUsersListPDto : SkypeServerSettingsPDto
    {
        public IList<SkypeBulkUserPDto> Users;
    }
}
