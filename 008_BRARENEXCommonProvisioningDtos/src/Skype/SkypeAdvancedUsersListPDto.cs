/*
 * Pairs the status fields inherited from StatusPDto with a list of users' advanced settings.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeAdvancedUsersListPDto : StatusPDto
    {
        public IList<SkypeUserAdvancedSettingsPDto> Users;
    }
}
