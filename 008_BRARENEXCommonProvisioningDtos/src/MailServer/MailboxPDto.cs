namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    public class MailboxPDto : StatusPDto
    {
    }
}
