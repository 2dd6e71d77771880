using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// A page or set of resource mailboxes together with counts for the listing.
    /// </summary>
    public class ResourceMailboxListPDto : StatusPDto
    {
        #region constructor

        public ResourceMailboxListPDto() : base()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        ///     Gets or sets resource mailboxes
        /// </summary>
        public IList<ResourceMailboxPDto> ResourceMailboxes { get; set; }

        /// <summary>
        ///     Gets or sets record count
        /// </summary>
        public int RecordCount { get; set; }

        /// <summary>
        ///     Gets or sets disabled user count
        /// </summary>
        public int DisabledUserCount { get; set; }          
        #endregion
    }
}
