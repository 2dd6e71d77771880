/*
 * Names an organizational unit and its path on top of the inherited Exchange settings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class OrganizationalUnitPDto : ExchangeSettingsPDto
    {
        public string Name { get; set; }
        public string Path { get; set; }

        public OrganizationalUnitPDto() : base()
        {

        }

        /// <summary>
        /// Stores both values as given, with null or empty accepted.
        /// </summary>
        public OrganizationalUnitPDto(string name, string path) : base()
        {
            Name = name;
            Path = path;
        }
    }
}
