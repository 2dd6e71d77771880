/*
 * String constants for the Failed and Approved status values.
 */
namespace BRARENEX.Gateways.Common.Constants
{
    public static class Status
    {
        public const string Failed = "Failed";
        public const string Approved = "Approved";
    }
}
