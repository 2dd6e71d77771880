/*
 * Lists Exchange servers with status fields; ServersCount is set separately and is not computed
 * from the list.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangeServerListPDto : StatusPDto
    {
        public IList<ExchangeServerPDto> ExchangeServers { get; set; } = new List<ExchangeServerPDto>();
        public int ServersCount { get; set; }
    }
}
