/*
 * Defines Azure quota-type strings as Resources.Azure constants, each prefixed azure_ so they stay
 * distinct from the matching Virtualization and Amazon values.
 */
namespace BRARENEX.Common.Constants
{
    public partial class Resources
    {
        public class Azure
        {
            //QuotaTypes
            public const string VirtualMachine = "azure_virtualmachines";
            public const string RamSize = "azure_ramsize";
            public const string CpuCores = "azure_cpucores";
            public const string HardDriveSize = "azure_harddrivesize";
            /// <summary>
            /// Has no prefix, so it equals Virtualization.ExternalIpAddresses.
            /// </summary>
            public const string ExternalIpAddresses = "externalipaddresses";
        }
    }
}
