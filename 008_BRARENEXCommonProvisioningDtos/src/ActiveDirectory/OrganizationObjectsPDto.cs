/*
 * Wraps a list of OrganizationObjectPDto entries together with the StatusPDto fields.
 */
using System.Collections.Generic;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;

namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class OrganizationObjectsPDto : StatusPDto
    {
        public OrganizationObjectsPDto()
        {
            
        }
        /// <summary>
        /// The empty constructor leaves this null, not an empty list.
        /// </summary>
        public IList<OrganizationObjectPDto> OrganizationObjects { get; set; }

    }

    
}
