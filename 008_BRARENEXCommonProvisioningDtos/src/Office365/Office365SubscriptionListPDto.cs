/*
 * Pairs a status result with a list of Office 365 subscriptions.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365SubscriptionListPDto : StatusPDto
    {
        public IList<Office365SubscriptionPDto> Subscriptions;
    }
}
