/*
 * Holds an IList of OutlookAnywhr entries from the Exchange namespace and a server count that is
 * set apart from that list.
 */
using System.Collections.Generic;
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
public class OutlookAnywhrListPDto : StatusPDto
    { // OutlookAnywhrListPDto
        public IList<OutlookAnywhrPDto> OutlookAnywhrList { get; set; }
        public int ServerCount { get; set; }
    } // OutlookAnywhrListPDto
}
