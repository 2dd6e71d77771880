using BRARENEX.Common.Provisioning.Dtos.Exchange;

using System.Collections.Generic;



namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    /// <summary>
    /// Main organization dto
    /// </summary>
    public class Office365OrganizationPDto : Office365CspSettingsPDto
    {

        /// <summary>
        /// The MSFT company name
        /// </summary>
        [Logging("CompanyName")]
        public string CompanyName { get; set; }
        /// <summary>
        /// The organization default domain
        /// </summary>
        [Logging("DefaultDomain")]
        public string Domain { get; set; }
        /// <summary>
        /// Microsoft organization id
        /// </summary>
        [Logging("TenantId")]
        public string TenantId { get; set; }
        /// <summary>
        /// Address line1, part  of the billing address.
        /// </summary>
        public string AddressLine1 { get; set; }
        /// <summary>
        /// Address line2, part of billing address.
        /// </summary>
        public string AddressLine2 { get; set; }
        // The city of the billing address is Office365CspSettingsPDto.City (a second City here would make the
        // contract's schema ambiguous, and the service's metadata could not be published).
        /// <summary>
        /// The company administrative contact - first name.
        /// </summary>
        public string FirstName { get; set; }
        /// <summary>
        /// The company administrative contact - last name.
        /// </summary>
        public string LastName { get; set; }


        /// <summary>
        /// Part of the administrative contact, stored as text with no format check here. Unlike the
        /// name fields above, it carries no Logging attribute.
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Postal code
        /// </summary>
        public string PostalCode { get; set; }
        /// <summary>
        /// Geo region, part of billing address
        /// </summary>
        public string Region { get; set; }
        /// <summary>
        /// State
        /// </summary>
        public string State { get; set; }
        /// <summary>
        ///Localized country code.
        /// </summary>
        public string Culture { get; set; }
        /// <summary>
        /// Email address.
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Id of the customer organization
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Localized country code.
        /// </summary>
        public string Language { get; set; }
        /// <summary>
        /// collection of services and prices - microsoft online subscription info
        /// </summary>
        public Office365OfferOrdersPDto Offers { get; set; }
        /// <summary>
        /// Office 365 organization administrative user
        /// </summary>
        [Logging("UserAccount")]
        public Office365UserAccountPDto UserAccount { get; set; }

        /// <summary>
        /// Public fields, not properties, so anything that reflects over properties alone will skip
        /// them. No instance is made here, so they stay null until set, and code must handle that
        /// before counting or enumerating.
        /// </summary>
        public IList<Office365DomainPDto> OrganizationDomains;
        /// <summary>
        /// Microsoft subscriptions of the organization
        /// </summary>
        public IList<Office365SubscriptionPDto> Subscriptions;
    }
    /// <summary>
    /// A collection of Microsoft organizations.
    /// </summary>
    public class Office365OrganizationListPDto : StatusPDto
    {
        /// <summary>
        /// Microsoft organization list
        /// </summary>
        public IList<Office365OrganizationPDto> Organizations;
    }
}
