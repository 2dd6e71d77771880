/*
 * Two upper-case flag strings, held as compile-time constants.
 */
namespace BRARENEX.Common.Constants
{
    public class VmFlags
    {
        public const string UpdateVmResources = "UPDATEVMRESOURCES";
        public const string UpdateVmCResId = "UPDATEVMCRESID";
    }
}
