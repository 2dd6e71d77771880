/*
 * Serves as the base of the Exchange DTOs above, adding organization name and OU, a root OU, a CA
 * server, a search criterion with its value, and a last-run time to ExchangeSettingsPDto.
 */
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System;

namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ExchangeOrganizationPDto : ExchangeSettingsPDto
    {
        [LoggingAttribute("OrganizationName")]
        public string OrganizationName { get; set; }
        [LoggingAttribute("OrganizationOU")]
        public string OrganizationOU { get; set; }
        public string RootOU { get; set; }
        public string CAServer { get; set; }
        public string SearchCriteria { get; set; }
        public string SearchCriteriaValue { get; set; }
        /// <summary>
        /// SynLastRunTime is a non-nullable DateTime, so it holds DateTime.MinValue rather than
        /// null when unset.
        /// </summary>
        public DateTime SynLastRunTime { get; set; }
    }
}
