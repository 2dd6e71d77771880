namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    public class DistributionListMembersPDto : StatusPDto
    {
    }
}
