/*
 * Returns a list of organization suffix strings together with the StatusPDto fields.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class OrganizationSuffixesPDto : StatusPDto
    {
        public OrganizationSuffixesPDto()
        {
            
        }
        /// <summary>
        /// The empty constructor leaves this null until it is assigned.
        /// </summary>
        public IList<string> OrganizationSuffixes { get; set; }
    }
}
