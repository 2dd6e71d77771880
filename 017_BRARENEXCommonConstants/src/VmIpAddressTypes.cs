/*
 * Lower-case codes that tell public from private virtual machine IP addresses.
 */
namespace BRARENEX.Common.Constants
{
    public class VmIpAddressTypes
    {
        public const string Public = "publicip";
        public const string Private = "privateip";
    }
}
