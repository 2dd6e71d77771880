namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    public class ServerMailBoxesListPDto : StatusPDto
    {
    }
}
