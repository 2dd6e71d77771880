/*
 * Reuses ExchangeMailboxSettingsPDto under its own type name, adding no members.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ExchangeMailboxPasswordPDto : Exchange.ExchangeMailboxSettingsPDto
    {
    }
}
