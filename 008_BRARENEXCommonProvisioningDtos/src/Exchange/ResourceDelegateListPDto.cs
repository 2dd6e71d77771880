/*
 * Status-carrying list of delegates for a username, with a separately set RecordCount and two
 * delegate options.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ResourceDelegateListPDto : StatusPDto
    {
        public string Username { get; set; }
        public IList<ResourceDelegatePDto> ExchangeRecipients { get; set; }
        public int RecordCount { get; set; }

        /// <summary>
        /// Both options start true unless a caller sets them.
        /// </summary>
        public bool ForwardToDelegates { get; set; } = true;
        public bool AcceptOrDeclineBookingRequestsAutomatically { get; set; } = true;
    }
}
