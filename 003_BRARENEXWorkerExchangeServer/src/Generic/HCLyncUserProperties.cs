/*
 * Holds a user's identity and contact details (names, address, phone numbers, web page, email and
 * a password) together with public flags that mark which of them were changed. The properties only
 * store and return their backing fields. The flags are separate public fields that the setters
 * never set, so a caller must assign both the value and its flag. All strings start null,
 * CountryCode starts at 0 and every flag starts false.
 */
using System;

namespace BRARENEX.Worker.ExchangeServer.Generic
{
    /// <summary>
    /// Runtime serialization includes the private fields and the public flags alike, so the values
    /// and their change marks are carried together.
    /// </summary>
    [Serializable]
    public class HCLyncUserProperties
    {
        private string  m_szPassword;
        private string  m_szFirstName;
        private string  m_szLastName;
        private string  m_szInitials;
        private string  m_szDisplayName;
        private string  m_szOfficeLocation;
        private string  m_szStreetAddress;
        private string  m_szCity;
        private string  m_szState;
        private string  m_szZipCode;
        /// <summary>
        /// Country and CountryCode are stored separately. Setting one does not update the other,
        /// and each has its own change flag.
        /// </summary>
        private string  m_szCountry;
        /// <summary>
        /// This is an int, so an unset value reads as 0 rather than null. Only
        /// m_bCountryCodeUpdated tells a deliberate 0 apart from no value.
        /// </summary>
        private int     m_iCountryCode;
        private string  m_szNotes;
        private string  m_szJobTitle;
        private string  m_szCompany;
        private string  m_szDepartment;
        private string  m_szBusinessPhone;
        private string  m_szFax;
        private string  m_szHomePhone;
        private string  m_szMobilePhone;
        private string  m_szWebPage;
        private string  m_szEmailID;

        public string Password
        {
            get { return m_szPassword; }
            set { m_szPassword = value; }
        }
        public string FirstName
        {
            get { return m_szFirstName; }
            set { m_szFirstName = value; }
        }
        public string LastName
        {
            get { return m_szLastName; }
            set { m_szLastName = value; }
        }
        public string Initials
        {
            get { return m_szInitials; }
            set { m_szInitials = value; }
        }
        public string DisplayName
        {
            get { return m_szDisplayName; }
            set { m_szDisplayName = value; }
        }
        public string OfficeLocation
        {
            get { return m_szOfficeLocation; }
            set { m_szOfficeLocation = value; }
        }
        public string StreetAddress
        {
            get { return m_szStreetAddress; }
            set { m_szStreetAddress = value; }
        }
        public string City
        {
            get { return m_szCity; }
            set { m_szCity = value; }
        }
        public string State
        {
            get { return m_szState; }
            set { m_szState = value; }
        }
        public string ZipCode
        {
            get { return m_szZipCode; }
            set { m_szZipCode = value; }
        }
        public string Country
        {
            get { return m_szCountry; }
            set { m_szCountry = value; }
        }
        public int CountryCode
        {
            get { return m_iCountryCode; }
            set { m_iCountryCode = value; }
        }
        public string Notes
        {
            get { return m_szNotes; }
            set { m_szNotes = value; }
        }
        public string JobTitle
        {
            get { return m_szJobTitle; }
            set { m_szJobTitle = value; }
        }
        public string Company
        {
            get { return m_szCompany; }
            set { m_szCompany = value; }
        }
        public string Department
        {
            get { return m_szDepartment; }
            set { m_szDepartment = value; }
        }
        public string BusinessPhone
        {
            get { return m_szBusinessPhone; }
            set { m_szBusinessPhone = value; }
        }
        public string Fax
        {
            get { return m_szFax; }
            set { m_szFax = value; }
        }
        public string HomePhone
        {
            get { return m_szHomePhone; }
            set { m_szHomePhone = value; }
        }
        public string MobilePhone
        {
            get { return m_szMobilePhone; }
            set { m_szMobilePhone = value; }
        }
        public string WebPage
        {
            get { return m_szWebPage; }
            set { m_szWebPage = value; }
        }
        public string EmailID
        {
            get { return m_szEmailID; }
            set { m_szEmailID = value; }
        }
        /// <summary>
        /// The change flags default to false and do not depend on the setters above. Example:
        /// assigning City and setting m_bCityUpdated to true marks only City, and every other flag
        /// stays false.
        /// </summary>
        public bool m_bPasswordUpdated;
        public bool m_bInitialsUpdated;
        public bool m_bDisplayNameUpdated;
        public bool m_bOfficeLocationUpdated;
        public bool m_bStreetAddressUpdated;
        public bool m_bCityUpdated;
        public bool m_bStateUpdated;
        public bool m_bZipCodeUpdated;
        public bool m_bCountryUpdated;
        public bool m_bCountryCodeUpdated;
        public bool m_bNotesUpdated;
        public bool m_bJobTitleUpdated;
        public bool m_bCompanyUpdated;
        public bool m_bDepartmentUpdated;
        public bool m_bBusinessPhoneUpdated;
        public bool m_bFaxUpdated;
        public bool m_bHomePhoneUpdated;
        public bool m_bMobilePhoneUpdated;
        public bool m_bWebPageUpdated;
        /// <summary>
        /// Notes has two flags, m_bNotesUpdated and NotesUpdated. They are separate fields, so
        /// setting one leaves the other false.
        /// </summary>
        public bool NotesUpdated;
        /// <summary>
        /// The EmailID, LastName and FirstName flags use the unprefixed naming while most others
        /// use the m_b prefix, so a lookup must match the exact name.
        /// </summary>
        public bool EmailIDUpdated;
        /// <summary>
        /// This flag is separate from m_bDisplayNameUpdated, and no ContactDisplayName property is
        /// declared here, so it marks no field declared in this class.
        /// </summary>
        public bool m_bContactDisplayNameUpdated;
        public bool LastNameUpdated;
        public bool FirstNameUpdated;
    }
}
