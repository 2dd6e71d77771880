namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    public class MailboxAliasesPDto : StatusPDto
    {
    }
}
