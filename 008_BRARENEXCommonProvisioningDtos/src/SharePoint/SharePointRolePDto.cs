namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    /// <summary>
    /// A single role; plain data with no status of its own.
    /// </summary>
    public class SharePointRolePDto
    {
        public string RoleName { get; set; }
        public string Description { get; set; }
    }
}
