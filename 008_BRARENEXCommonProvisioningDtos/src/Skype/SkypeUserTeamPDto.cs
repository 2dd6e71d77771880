/*
 * Pairs a Skype user with one member and a list of team delegates.
 */
using System.Collections.Generic;


namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUserTeamPDto : SkypeUserPDto
    {
        [Exchange.Logging("Member")]
        public string Member { get; set; }
        public IList<string> TeamDelegates { get; set; }
    }
}
