/*
 * Carries an organization's recipients and starts with an empty recipient list. It also holds
 * flags for overwriting admins, forwarding to delegates and handling booking requests
 * automatically.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeRecipientListPDto : ExchangeOrganizationPDto
    {
        public ExchangeRecipientListPDto()
        {
            // Reads the base OrganizationOU, removes its spaces and writes the result to this
            // class's own OrganizationOU, which hides the base one.
            OrganizationOU = !string.IsNullOrWhiteSpace(base.OrganizationOU) ? base.OrganizationOU.Replace(@" ", string.Empty) : string.Empty;
            // resultset
            ExchangeRecipients = new List<ExchangeRecipientPDto>();
        }

        /// <summary>
        /// Marked with the Logging attribute under the name "OrganizationOU".
        /// </summary>
        [Logging("OrganizationOU")]
        public string OrganizationOU { get; set; }

        public bool OverwriteAdmins { get; set; }

        public bool ForwardToDelegates { get; set; }

        public bool AcceptOrDeclineBookingRequestsAutomatically { get; set; }

        public IList<ExchangeRecipientPDto> ExchangeRecipients { get; set; }
    }
}
