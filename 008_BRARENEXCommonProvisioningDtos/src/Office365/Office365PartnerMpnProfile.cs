/*
 * Adds a partner's MpnId and name, each marked with a Logging attribute, to the settings inherited
 * from Office365CspSettingsPDto.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365PartnerMpnProfile : Office365CspSettingsPDto
    {
        #region Public properties
        [Logging("MpnId")]
        public string MpnId { get; set; }
        [Logging("PartnerName")]
        public string PartnerName { get; set; }

        #endregion
    }

}
