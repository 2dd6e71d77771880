/*
 * Message text for a PowerShell run given no command.
 */
namespace BRARENEX.Worker.ExchangeServer.PS
{
    public static class Constants
    {
        public const string PSProcessNoCommandProvided = "No PowerShell command was provided.";
    }
}
