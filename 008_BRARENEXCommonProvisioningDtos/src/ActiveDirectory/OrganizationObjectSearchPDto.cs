/*
 * Gives search criteria for organization objects: a type, an OU path, a name and a page size.
 */
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class OrganizationObjectSearchPDto : ActiveDirectorySettingsPDto
    {
        public string ObjectType { get; set; }
        public string OuPath { get; set; }

        /// <summary>
        /// The name carries the Logging attribute with the label ObjectName.
        /// </summary>
        [Logging("ObjectName")]
        public string ObjectName { get; set; }

        /// <summary>
        /// This is an int, so it is 0 when not set.
        /// </summary>
        public int PageSize { get; set; }
    }

    
}
