/*
 * Declares a StatusPDto subtype that adds no members of its own.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeMailboxDetailsPDto : StatusPDto
    {
    }
}
