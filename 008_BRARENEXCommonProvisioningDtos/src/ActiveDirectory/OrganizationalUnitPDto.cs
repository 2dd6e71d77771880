/*
 * Holds an organizational unit's name and path as plain strings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class OrganizationalUnitPDto
    {
        /// <summary>
        /// Chains to the two-argument constructor with nulls, so Name and Path start unset.
        /// </summary>
        public OrganizationalUnitPDto()
            : this(null, null)
        {
        }

        public OrganizationalUnitPDto(string name, string path)
        {
            Name = name;
            Path = path;
        }

        public string Name { get; set; }

        public string Path { get; set; }
    }
}
