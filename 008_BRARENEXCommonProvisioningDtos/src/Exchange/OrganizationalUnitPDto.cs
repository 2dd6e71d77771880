/*
 * Describes an organizational unit by name and path on ExchangeSettingsPDto, with Name carrying a
 * Logging attribute tagged Name.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class OrganizationalUnitPDto :ExchangeSettingsPDto
    {
        [Logging("Name")]
        public string Name { get; set; }

        public string Path { get; set; }

        public OrganizationalUnitPDto() { }

        public OrganizationalUnitPDto(string name, string path)
        {
        }
    }
}
