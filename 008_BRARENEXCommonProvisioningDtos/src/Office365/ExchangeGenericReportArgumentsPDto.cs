/*
 * Carries one name-and-value pair as two strings, added to the inherited Exchange settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
public class ExchangeGenericReportArgumentsPDto : ExchangeSettingsPDto
    { // ExchangeGenericReportArgumentsPDto
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
    } // ExchangeGenericReportArgumentsPDto
}
