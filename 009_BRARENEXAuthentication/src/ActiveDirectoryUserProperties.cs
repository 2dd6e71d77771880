namespace BRARENEX.Authentication
{
    /// <summary>
    /// Contact details for one directory user, plus one public flag per field recording whether
    /// that field was changed. Every flag starts false, so a new instance marks nothing as changed
    /// until a caller sets the flags.
    /// </summary>
    public class ActiveDirectoryUserProperties
    {
        /// <summary>
        /// User Password
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// User First Name
        /// </summary>
        public string FirstName { get; set; }
        /// <summary>
        /// User Last Name
        /// </summary>
        public string LastName { get; set; }
        /// <summary>
        /// User Initials
        /// </summary>
        public string Initials { get; set; }
        /// <summary>
        /// User Display Name
        /// </summary>
        public string DisplayName { get; set; }
        /// <summary>
        /// User Office Location
        /// </summary>
        public string OfficeLocation { get; set; }
        /// <summary>
        /// User Street Address
        /// </summary>
        public string StreetAddress { get; set; }
        /// <summary>
        /// User City
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// User State
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// User Zip Code
        /// </summary>
        public string ZipCode { get; set; }
        /// <summary>
        /// User Country
        /// </summary>
        public string Country { get; set; }
        /// <summary>
        /// User Country 2 letter Code
        /// </summary>
        public string CountryAlphaCode { get; set; }
        /// <summary>
        /// User Country Code
        /// </summary>
        public int CountryCode { get; set; }
        /// <summary>
        /// User Notes
        /// </summary>
        public string Notes { get; set; }
        /// <summary>
        /// User Job Title
        /// </summary>
        public string JobTitle { get; set; }
        /// <summary>
        /// User Company
        /// </summary>
        public string Company { get; set; }
        /// <summary>
        /// User Department
        /// </summary>
        public string Department { get; set; }
        /// <summary>
        /// User Business Phone
        /// </summary>
        public string BusinessPhone { get; set; }
        /// <summary>
        /// User Fax Number
        /// </summary>
        public string Fax { get; set; }
        /// <summary>
        /// User Home Phone
        /// </summary>
        public string HomePhone { get; set; }
        /// <summary>
        /// User Mobile Phone
        /// </summary>
        public string MobilePhone { get; set; }
        /// <summary>
        /// User Web page
        /// </summary>
        public string WebPage { get; set; }
        /// <summary>
        /// User Email ID
        /// </summary>
        public string EmailID { get; set; }
        /// <summary>
        /// Country 2 letter code
        /// </summary>
        public string CountryAbbreviation { get; set; }



        /// <summary>
        /// The properties are plain auto-properties, so assigning a value never sets its flag. A
        /// caller that changes a field must also set the matching flag, or the change stays
        /// unmarked. These are public fields rather than properties and can be set directly.
        /// </summary>
        public bool m_bPasswordUpdated = false;
        public bool m_bInitialsUpdated = false;
        public bool m_bDisplayNameUpdated = false;
        public bool m_bOfficeLocationUpdated = false;
        public bool m_bStreetAddressUpdated = false;
        public bool m_bCityUpdated = false;
        public bool m_bStateUpdated = false;
        public bool m_bZipCodeUpdated = false;
        public bool m_bCountryUpdated = false;
        public bool m_bCountryAlphaCodeUpdated = false;
        /// <summary>
        /// CountryCode is an int, so an unset value reads as 0. Only this flag can tell an
        /// untouched code apart from one deliberately set to 0.
        /// </summary>
        public bool m_bCountryCodeUpdated = false;
        public bool m_bNotesUpdated = false;
        public bool m_bJobTitleUpdated = false;
        public bool m_bCompanyUpdated = false;
        public bool m_bDepartmentUpdated = false;
        public bool m_bBusinessPhoneUpdated = false;
        public bool m_bFaxUpdated = false;
        public bool m_bHomePhoneUpdated = false;
        public bool m_bMobilePhoneUpdated = false;
        public bool m_bWebPageUpdated = false;
        /// <summary>
        /// Notes has two flags, this one and m_bNotesUpdated. They are independent fields and
        /// nothing here keeps them in step.
        /// </summary>
        public bool NotesUpdated = false;
        public bool EmailIDUpdated = false;
        public bool m_bContactDisplayNameUpdated = false;
        public bool LastNameUpdated = false;
        public bool FirstNameUpdated = false;
        public bool CountryAbbreviationUpdated = false;

        /// <summary>
        /// Leaves every string property null and CountryCode 0.
        /// </summary>
        public ActiveDirectoryUserProperties()
        {

        }
    }
}
