namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ExchangeMailboxPasswordPDto : StatusPDto
    {
    }
}
