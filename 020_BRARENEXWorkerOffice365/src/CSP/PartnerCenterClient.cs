namespace Office365Provisioning
{
    /// <summary>
    /// The partner service client that Office365CSPManager holds; its members come with the CSP job.
    /// </summary>
    public class PartnerCenterClient
    {
    }
}
