/*
 * Carries a status together with a list of federated domains, held in a public field.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SkypeOnlineFederatedDomainListPDto : StatusPDto
    {
        public IList<SkypeOnlineFederatedDomainPDto> FederatedDomains;
    }
}
