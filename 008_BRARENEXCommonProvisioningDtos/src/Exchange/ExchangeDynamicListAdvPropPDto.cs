/*
 * Carries a display name, send and receive size limits, and a set of on/off flags for a dynamic
 * list, along with the inherited organization fields.
 */
using BRARENEX.Common.Constants;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeDynamicListAdvPropPDto : ExchangeOrganizationPDto
    {
        public string DisplayName { get; set; }
        /// <summary>
        /// Both size limits are plain strings with no parsing or check here, and they stay null
        /// unless set.
        /// </summary>
        public string MaxReceiveSize { get; set; }
        public string MaxSendSize { get; set; }
        /// <summary>
        /// Every flag starts as true, so a new instance with nothing set reports all options
        /// enabled; a caller must set false to turn one off.
        /// </summary>
        public bool ReportToManagerEnabled { get; set; } = true;
        public bool ReportToOriginatorEnabled { get; set; } = true;
        public bool RequireSenderAuthenticationEnabled { get; set; } = true;
        public bool SendOofMessageToOriginatorEnabled { get; set; } = true;
        public bool ModerationEnabled { get; set; } = true;
        public bool EmailAddressPolicyEnabled { get; set; } = true;
        public bool HiddenFromAddressListsEnabled { get; set; } = true;
        public bool ADSyncUser { get; set; } = true;
        public bool NoDeliveryReportEnabled { get; set; } = true;
    }
}
