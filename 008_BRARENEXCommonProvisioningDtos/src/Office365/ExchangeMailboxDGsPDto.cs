/*
 * Returns distribution group names as plain strings alongside the inherited status fields.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangeMailboxDGsPDto : StatusPDto
    {
        public List<string> DistributionGroups { get; set; }
    }
}
