namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    /// <summary>
    /// The general properties of a user (the field set of 009 ActiveDirectoryUserProperties), found by
    /// DistinguishedName, else by SamAccName. On update a null field is left as it is and an empty one
    /// is cleared.
    /// </summary>
    public class ActiveDirectoryUserPropertiesPDto : ActiveDirectorySettingsPDto
    {
        public string DistinguishedName { get; set; }
        public string SamAccName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Initials { get; set; }
        public string DisplayName { get; set; }
        public string OfficeLocation { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; }
        public string Notes { get; set; }
        public string JobTitle { get; set; }
        public string Company { get; set; }
        public string Department { get; set; }
        public string BusinessPhone { get; set; }
        public string Fax { get; set; }
        public string HomePhone { get; set; }
        public string MobilePhone { get; set; }
        public string WebPage { get; set; }
        public string EmailID { get; set; }
    }
}
