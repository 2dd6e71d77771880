namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    public class DistributionListPDto : StatusPDto
    {
    }
}
