/*
 * Carries a mailbox's general user properties, each paired with a public boolean flag that starts
 * false and marks whether that value was changed. The flags are plain fields separate from the
 * properties, so the record tells which values changed apart from what they hold.
 */
using BRARENEX.Common.Constants;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ExchGeneralPropertiesPDto : StatusPDto
    {
        /// <summary>
        /// Each value is an auto-property with no logic, so setting it never sets its matching
        /// m_b...Updated flag; the caller must set both, or the flag stays false.
        /// </summary>
        public string MailboxPassword { get; set; }

        public bool m_bMailboxPasswordUpdated = false;

        public string FirstName { get; set; }

        public bool m_bFirstNameUpdated = false;

        public string LastName { get; set; }

        public bool m_bLastNameUpdated = false;

        public string Initials { get; set; }

        public bool m_bInitialsUpdated = false;

        public string DisplayName { get; set; }

        public bool m_bDisplayNameUpdated = false;

        public string OfficeLocation { get; set; }

        public bool m_bOfficeLocationUpdated = false;

        public string StreetAddress { get; set; }

        public bool m_bStreetAddressUpdated = false;

        public string City { get; set; }

        public bool m_bCityUpdated = false;

        public string State { get; set; }

        public bool m_bStateUpdated = false;

        public string ZipCode { get; set; }

        public bool m_bZipCodeUpdated = false;

        public string Country { get; set; }

        public bool m_bCountryUpdated = false;

        /// <summary>
        /// As an int, an unset CountryCode reads as 0, not null, so only its flag tells an unset
        /// code from a code of 0.
        /// </summary>
        public int CountryCode { get; set; }

        public bool m_bCountryCodeUpdated = false;

        public string Notes { get; set; }

        public bool m_bNotesUpdated = false;

        public string JobTitle { get; set; }

        public bool m_bJobTitleUpdated = false;

        public string Company { get; set; }

        public bool m_bCompanyUpdated = false;

        public string Department { get; set; }

        public bool m_bDepartmentUpdated = false;

        public string BusinessPhone { get; set; }

        public bool m_bBusinessPhoneUpdated = false;

        public string Fax { get; set; }

        public bool m_bFaxUpdated = false;

        public string HomePhone { get; set; }

        public bool m_bHomePhoneUpdated = false;

        public string MobilePhone { get; set; }

        public bool m_bMobilePhoneUpdated = false;

        public string WebPage { get; set; }

        public bool m_bWebPageUpdated = false;

        /// <summary>
        /// Unlike the flags, ADSyncUser starts true, so an object built without setting it reads as
        /// true.
        /// </summary>
        public bool ADSyncUser { get; set; } = true;

        /// <summary>
        /// DistinguishedName and SamAccName have no update flag.
        /// </summary>
        public string DistinguishedName { get; set; }

        public string SamAccName { get; set; }

        /// <summary>
        /// These two flags have no value property of their own in this class.
        /// </summary>
        public bool m_bContactDisplayNameUpdated = false;

        public bool m_bMailUserDisplayNameUpdated = false;
    }
}
