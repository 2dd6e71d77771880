/*
 * Carries a Skype user's call forwarding and simultaneous ringing settings, plus member and team
 * delegate lists.
 */
using System.Collections.Generic;


namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUserForwardingSettingsPDto : SkypeUserPDto
    {
        /// <summary>
        /// Members and TeamDelegates are public fields, unlike the settings below, and start null.
        /// </summary>
        public IList<string> Members;
        public IList<string> TeamDelegates;

        // Settings
        public string ForwardTo { get; set; }
        /// <summary>
        /// Every bool flag here starts true, while the target and delay strings start null.
        /// </summary>
        public bool ForwardImmidiately { get; set; } = true;
        public bool ForwardToDelegates { get; set; } = true;
        public string ForwardAfter { get; set; }
        public bool EnableCallForwarding { get; set; } = true;
        public bool SimultaneousRinging { get; set; } = true;
        public string SimultaneousRingTo { get; set; }
        public bool SimultaneousRingingToDelegates { get; set; } = true;
        public bool SimultaneousRingingToTeam { get; set; } = true;
        public string SimultaneousRingAfter { get; set; } = null;
    }
}
