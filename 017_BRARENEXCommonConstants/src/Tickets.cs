/*
 * Defines the capitalized ticket status names: Open, Closed and Pending.
 */
namespace BRARENEX.Common.Constants
{
    public class Tickets
    {
        public const string Open = "Open";
        public const string Closed = "Closed";
        public const string Pending = "Pending";
    }
}
