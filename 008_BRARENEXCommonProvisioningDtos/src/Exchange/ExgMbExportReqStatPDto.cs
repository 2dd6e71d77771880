/*
 * Holds export request status fields: source alias, name, status detail and an integer percent
 * complete.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExgMbExportReqStatPDto : ExchangeSettingsPDto
    {
        public string SourceAlias { get; set; }
        public string Name { get; set; }
        public string StatusDetail { get; set; }
        /// <summary>
        /// An int, so it reads 0 if never assigned.
        /// </summary>
        public int PercentComplete { get; set; }


    }
}
