/*
 * Holds a Skype user's member and delegates; IsForwardDelegate starts true unless the caller
 * clears it.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class SkypeUserDelegatePDto : SkypeUserPDto
    {
        [Exchange.Logging("Member")]
        public string Member { get; set; }

        public bool IsForwardDelegate { get; set; } = true;
        public List<string> Delegates { get; set; }
    }
}
