using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    public class MailboxAliasesPDto : StatusPDto
    {
        /// <summary>
        /// One entry per alias: AliasName and the UserName of the mailbox it delivers to.
        /// </summary>
        public IList<MailboxPDto> MailboxAliases { get; set; }
    }
}
