using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    /// <summary>
    /// A distribution list of a mail domain: ListName is the part before the @ of its address, Members the
    /// addresses it delivers to (those to add or remove for AddUserToList and RemoveUserFromList).
    /// </summary>
    public class DistributionListPDto : MailDomainPDto
    {
        public string ListName { get; set; }
        public IList<string> Members { get; set; }
    }
}
