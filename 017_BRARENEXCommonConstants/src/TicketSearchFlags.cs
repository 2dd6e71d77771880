/*
 * Defines lowercase ticket search flags for two states (new, closed) and two levels (normal,
 * high).
 */
namespace BRARENEX.Common.Constants
{
    public class TicketSearchFlags
    {
        public const string New = "new";
        public const string Closed = "closed";
        public const string Normal = "normal";
        public const string High = "high";
    }
}
