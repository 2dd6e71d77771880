/*
 * Holds records as string-to-string dictionaries and a count that is set on its own; nothing here
 * keeps the two equal.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
public class ExchangeGenericReportListPDto : StatusPDto
    { // ExchangeGenericReportListPDto
        public List<Dictionary<string, string>> Records { get; set; }
        public int RecordCount { get; set; }
    } // ExchangeGenericReportListPDto
}
