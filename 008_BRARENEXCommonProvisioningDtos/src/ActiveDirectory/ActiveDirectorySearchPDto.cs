using BRARENEX.Common.Constants.ActiveDirectory;

namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    /// <summary>
    /// Objects of ObjectType under the organization's OU whose attribute SearchCriteria equals
    /// SearchCriteriaValue.
    /// </summary>
    public class ActiveDirectorySearchPDto : ActiveDirectoryOrganizationPDto
    {
        public AdObjectType ObjectType { get; set; }
    }
}
