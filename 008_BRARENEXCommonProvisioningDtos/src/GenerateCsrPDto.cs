
/*
 * Collects the request details for generating a certificate signing request, adding them to what
 * StatusPDto carries. Subject parts such as organization, city, state, country and common name are
 * properties forwarding to private auto-properties. Key options like KeyLength, IsExportable,
 * MachineKeySet, UseExistingKeySet, ProviderName and RequestType are public fields. Nothing here
 * checks or fills values, so KeyLength stays 0 and the booleans stay false unless a caller sets
 * them.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class GenerateCsrPDto : StatusPDto
    {
        #region Auth -  Dtos
        /// <summary>
        /// With no access modifier this field is private by default, like the other backing stores.
        /// </summary>
        string _FileContent;
        public string FileContent { get => _FileContent; set => _FileContent = value; }
        public string SiteFolderPath { get => _SiteFolderPath; set => _SiteFolderPath = value; }
        public string WebsiteName { get => _WebsiteName; set => _WebsiteName = value; }

        private string _BaseOption;
        public string BaseOption { get => _BaseOption; set => _BaseOption = value; }

        private string _IpAddress { get; set; }
        public string IpAddress { get => _IpAddress; set => _IpAddress = value; }

        private string _OrganizationName { get; set; }
        private string _OrganizationUnit { get; set; }
        private string _SiteFolderPath { get; set; }
        private string _WebsiteName { get; set; }
        public bool IsExportable;
        public int KeyLength;
        public bool MachineKeySet;
        public string OrganizationName { get => _OrganizationName; set => _OrganizationName = value; }
        public string OrganizationUnit { get => _OrganizationUnit; set => _OrganizationUnit = value; }
        public string City { get => _City; set => _City = value; }
        public string State { get => _State; set => _State = value; }
        public string Country { get => _Country; set => _Country = value; }
        public string CommonName { get => _CommonName; set => _CommonName = value; }
        public bool UseExistingKeySet;
        public string ProviderName;
        private string _City { get; set; }
        private string _State { get; set; }
        private string _Country { get; set; }
        private string _CommonName { get; set; }
        public string RequestType;

        #endregion Auth -  Dtos
    }
}
