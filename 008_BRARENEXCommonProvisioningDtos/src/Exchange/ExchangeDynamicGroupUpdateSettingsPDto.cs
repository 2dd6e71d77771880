/*
 * Extends the dynamic distribution group settings with the fields of an update: lists of accepted
 * and rejected senders, moderators, email addresses and send-on-behalf delegates, plus a manager,
 * size limits, a recipient filter and boolean switches.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeDynamicGroupUpdateSettingsPDto : ExchangeDynamicGroupSettingPDto 
    {
        /// <summary>
        /// No list here is given a default, so each stays null unless assigned.
        /// </summary>
        public IList<string> AcceptMessagesOnlyFrom { get; set; }

        public IList<string> AcceptMessagesOnlyFromDLMembers { get; set; }

        public IList<string> AcceptMessagesOnlyFromSendersOrMembers { get; set; }

        public IList<string> RejectMessagesFrom { get; set; }

        public IList<string> RejectMessagesFromDLMembers { get; set; }

        public IList<string> RejectMessagesFromSendersOrMembers { get; set; }

        public IList<string> ModeratedBy { get; set; }

        public IList<string> EmailAddresses { get; set; }

        public IList<string> GrantSendOnBehalfTo { get; set; }

        public string ManagedBy { get; set; }

        /// <summary>
        /// Size limits are free-form strings, so no unit or range is checked here.
        /// </summary>
        public string MaxReceiveSize { get; set; }

        public string MaxSendSize { get; set; }

        public string RecipientFilter { get; set; }

        /// <summary>
        /// Non-nullable booleans default to false and have no third state.
        /// </summary>
        public bool ReportToManagerEnabled { get; set; }

        public bool ReportToOriginatorEnabled { get; set; }

        public bool RequireSenderAuthenticationEnabled { get; set; }

        public bool SendOofMessageToOriginatorEnabled { get; set; }

        public bool ModerationEnabled { get; set; }

        public bool EmailAddressPolicyEnabled { get; set; }

        public bool HiddenFromAddressListsEnabled { get; set; }
    }
}
