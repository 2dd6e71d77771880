/*
 * Static logging entry point taking a Logging value and message text.
 */
using BRARENEX.Gateways.DTOs;

namespace BRARENEX.Gateways.Common
{
    public static class Logger
    {
        public static void Log(Logging paymentDtoLogging, string logStr)
        {
        }
    }
}
