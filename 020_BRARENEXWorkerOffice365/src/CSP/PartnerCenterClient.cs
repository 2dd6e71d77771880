using Microsoft.Store.PartnerCenter;
using Microsoft.Store.PartnerCenter.Extensions;

namespace Office365Provisioning
{
    /// <summary>
    /// The partner service client that Office365CSPManager holds: the partner's operations on Partner Center,
    /// signed in with the application's credentials at the partner service's address.
    /// </summary>
    public class PartnerCenterClient
    {
        public PartnerCenterClient(string partnerServiceApiRoot, string applicationId, string applicationSecret, string applicationDomain)
        {
            if (!string.IsNullOrEmpty(partnerServiceApiRoot))
                PartnerService.Instance.ApiRootUrl = partnerServiceApiRoot;
            var credentials = PartnerCredentials.Instance.GenerateByApplicationCredentials(applicationId, applicationSecret, applicationDomain);
            Partner = PartnerService.Instance.CreatePartnerOperations(credentials);
        }

        public IAggregatePartner Partner { get; private set; }
    }
}
