/*
 * Describes one voice policy as a name, a description, a flat set of boolean feature switches and
 * lists of usage names.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class VoicePolicyPDto
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool AllowCallForwarding { get; set; }
        public bool EnableDelegation { get; set; }
        public bool EnableCallTransfer { get; set; }
        public bool EnableCallPark { get; set; }
        public bool AllowSimulRing { get; set; }
        public bool EnableTeamCall { get; set; }
        public bool AllowPSTNReRouting { get; set; }
        public bool EnableBWPolicyOverride { get; set; }
        public bool EnableMaliciousCallTracing { get; set; }
        public bool EnableBusyOptions { get; set; }
        /// <summary>
        /// Neither list property is initialized here, so each stays null until assigned or
        /// deserialized.
        /// </summary>
        public List<string> PstnUsages { get; set; }
        /// <summary>
        /// A free string; this class enforces no set of allowed values.
        /// </summary>
        public string CallForwardingSimulRingUsageType { get; set; }
        public List<string> CustomCallForwardingSimulRingUsages { get; set; }
    }
}
