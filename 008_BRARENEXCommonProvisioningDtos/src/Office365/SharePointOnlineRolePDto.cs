/*
 * Pairs a SharePoint role name with its description.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SharePointOnlineRolePDto
    {
        public string RoleName { set; get; }
        public string Description { set; get; }
    }

}
