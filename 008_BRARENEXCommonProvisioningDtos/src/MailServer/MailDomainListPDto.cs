namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    public class MailDomainListPDto : StatusPDto
    {
    }
}
