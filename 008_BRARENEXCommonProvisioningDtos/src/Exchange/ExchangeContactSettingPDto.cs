/*
 * Holds contact settings on top of the organization data it inherits, such as addresses, first and
 * last name, a search criterion with its value, and a contacts string. Three properties carry a
 * LoggingAttribute whose name matches the property's own name.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeContactSettingPDto : ExchangeOrganizationPDto
    {
        /// <summary>
        /// The attribute only stores the given name. Code that reads it would find "ContactName"
        /// here, the same as the property name.
        /// </summary>
        [LoggingAttribute("ContactName")]
        public string ContactName { get; set; }
        public string ExternalEmailAddress { get; set; }
        
        [LoggingAttribute("InternalEmailAddress")]
        public string InternalEmailAddress { get; set; }
        [LoggingAttribute("EmailID")]   
        public string EmailID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }

        public string SearchCritera { get; set; }
        public string CriteriaValue { get; set; }

        public string Contacts { get; set; }    

        public ExchangeContactSettingPDto()
        {

        }

        public ExchangeContactSettingPDto(string externalEmailAdress)
        {
            
        }
    }
}
