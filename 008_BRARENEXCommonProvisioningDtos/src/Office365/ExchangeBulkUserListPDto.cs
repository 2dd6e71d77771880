/*
 * Pairs a list of bulk Exchange user entries with inherited status fields and a count of users not
 * created.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangeBulkUserListPDto : StatusPDto
    {
        public IList<ExchangeBulkUserPDto> ExchangeBulkUsers { get; set; }
        /// <summary>
        /// Starts at zero. Nothing here derives it from the entries' IsCreated flags, so whoever
        /// fills the list must set it.
        /// </summary>
        public int UsersNotCreated { get; set; } = 0;
    }
}
