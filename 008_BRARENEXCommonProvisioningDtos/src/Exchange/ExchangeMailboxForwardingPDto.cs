/*
 * Holds mail forwarding inputs for one mailbox on top of ExchangeSettingsPDto. These include a
 * target address, a forward type string and a flag to also deliver to the mailbox. Two string
 * properties carry LoggingAttribute labels.
 */
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeMailboxForwardingPDto: ExchangeSettingsPDto
    {
        [LoggingAttribute("ForwardingUserOrgOU")]
public string ForwardingUserOrgOU
        {
            get;
            set;
        }

        [LoggingAttribute("UserIdentity")]
public string UserIdentity
        {
            get;
            set;
        }

        /// <summary>
        /// Any string is accepted, since nothing in this class restricts the forward type's values.
        /// </summary>
        public string ForwardType
        {
            get;
            set;
        }

        public string MailboxForwardAddress
        {
            get;
            set;
        }

        public bool DeliverToMailboxAndForward
        {
            get;
            set;
        }

        public ExchangeMailboxForwardingPDto()
        {
        }
    }
}
