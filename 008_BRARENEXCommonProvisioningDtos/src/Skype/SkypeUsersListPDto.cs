/*
 * Pairs the inherited status fields with a list of basic user records.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUsersListPDto : StatusPDto
    {
        public IList<SkypeUserPDto> Users;
    }
}
