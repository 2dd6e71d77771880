/*
 * Adds four forwarding strings and one boolean to the inherited Exchange settings; the boolean is
 * false unless set.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
public class ExchangeMailboxForwardingPDto : ExchangeSettingsPDto
    { // ExchangeMailboxForwardingPDto
        public string ForwardingUserOrgOU { get; set; }
        public string UserIdentity { get; set; }
        public string ForwardType { get; set; }
        public string MailboxForwardAddress { get; set; }
        public bool DeliverToMailboxAndForward { get; set; }
    } // ExchangeMailboxForwardingPDto
}
