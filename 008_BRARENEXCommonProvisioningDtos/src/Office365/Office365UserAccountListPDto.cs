/*
 * Wraps a list of user accounts together with the inherited status fields.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365UserAccountListPDto : StatusPDto
    {
        /// <summary>
        /// A public field rather than a property, and null until assigned.
        /// </summary>
        public IList<Office365UserAccountPDto> Users;

    }
}
