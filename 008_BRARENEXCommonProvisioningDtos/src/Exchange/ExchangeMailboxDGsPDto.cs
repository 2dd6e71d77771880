/*
 * Pairs a list of distribution group names with the members inherited from StatusPDto, and the
 * list stays null until assigned.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeMailboxDGsPDto: StatusPDto
    {
        public List<string> DistributionGroups
        {
            get;
            set;
        }

        public ExchangeMailboxDGsPDto()
        {
        }
    }
}
