/*
 * Names a recipient and picks one of its properties by RecipientPropertyType, with the new value
 * as a string, on top of the inherited settings.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class ExchangeRecipientPropertyPDto : ExchangeSettingsPDto
    {
        public string RecipientName { get; set; }

        public string PropertyValue { get; set; }

        public RecipientPropertyType RecipientProperty { get; set; }
    }
}
