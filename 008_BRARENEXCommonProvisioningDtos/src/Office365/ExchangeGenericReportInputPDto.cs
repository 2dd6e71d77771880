/*
 * Holds a command string, a filter flag that is true unless set otherwise, and a list of
 * name-value argument entries.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
public class ExchangeGenericReportInputPDto : ExchangeSettingsPDto
    { // ExchangeGenericReportInputPDto
        public string Command { get; set; }
        public bool FilterEnabled { get; set; } = true;
        public List<ExchangeGenericReportArgumentsPDto> ExchangeCustomReportOutputFields { get; set; }
    } // ExchangeGenericReportInputPDto
}
