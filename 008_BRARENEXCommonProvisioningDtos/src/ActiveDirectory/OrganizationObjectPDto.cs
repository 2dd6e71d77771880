/*
 * Describes one directory object with plain fields: name, DN, email, description, an enabled flag
 * and two type strings, with no base class.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class OrganizationObjectPDto
    {
        public string Name { get; set; }
        public string DistinguishedName { get; set; }
        public string EmailAddress { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public string ObjectType { get; set; }
        public string ObjectDetailedType { get; set; }
    }
}
