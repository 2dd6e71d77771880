namespace BRARENEX.Common.Provisioning.Dtos.ServerInfo
{
    public class RbxServerSummaryPDto : StatusPDto
    {
    }
}
