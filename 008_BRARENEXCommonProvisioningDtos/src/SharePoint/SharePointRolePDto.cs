/*
 * Describes one SharePoint role by its name, description and type.
 */
using System.Runtime.Serialization;
namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointRolePDto
    {
        public string RoleName { get; set; }
        public string Description { get; set; }
        public string RoleType { get; set; }
        /// <summary>
        /// Name mirrors RoleName, so a value set through either one appears in both, and only
        /// RoleName is serialized.
        /// </summary>
        [IgnoreDataMember]
        public string Name { get { return RoleName; } set { RoleName = value; } }
    }
}
