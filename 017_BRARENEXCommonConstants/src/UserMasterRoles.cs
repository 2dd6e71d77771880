/*
 * Three lower-case role keys: host, reseller and client.
 */
namespace BRARENEX.Common.Constants
{
    public class UserMasterRoles
    {
        public const string Host = "host";
        public const string Reseller = "reseller";
        public const string Client = "client";
    }
}
