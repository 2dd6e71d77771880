namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    public class DistributionListsPDto : StatusPDto
    {
    }
}
