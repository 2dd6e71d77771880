/*
 * Holds a list of Exchange servers and a separately settable count, kept apart from the list.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeServerListPDto :StatusPDto
    {
        public IList<ExchangeServerPDto> ExchangeServers { get; set; }
        public int ServersCount { get; set; }
    }
}
