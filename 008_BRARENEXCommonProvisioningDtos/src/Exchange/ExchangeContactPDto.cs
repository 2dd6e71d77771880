/*
 * Describes an Exchange contact by adding a name, display name, primary email address,
 * distinguished name and ADSyncUser value to the contact settings it inherits. Both constructors
 * leave every property at its default.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// Exchange contact
    /// </summary>
    public class ExchangeContactPDto : ExchangeContactSettingPDto
    {


        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string PrimaryEmailAddress { get; set; }

        public string DistinguishedName { get; set; }

        public string ADSyncUser { get; set; }

        public ExchangeContactPDto()
        {

        }

        public ExchangeContactPDto(string name, string externalEmailAddress, string displayName, string primarySmtpAddress)
        {
            
        }
    }
}
