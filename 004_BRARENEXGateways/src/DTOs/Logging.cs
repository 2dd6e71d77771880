/*
 * Holds a log path and an on/off flag that defaults to enabled.
 */
namespace BRARENEX.Gateways.DTOs
{
    public class Logging
    {
        public string Path { get; set; }
        public bool Enabled { get; set; } = true;
    }
}
