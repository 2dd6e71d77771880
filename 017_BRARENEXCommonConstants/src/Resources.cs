/*
 * Defines Amazon quota-type strings under Resources.Amazon, each prefixed amazon_ so they stay
 * distinct from the Azure and unprefixed Virtualization values.
 */
namespace BRARENEX.Common.Constants
{
    public partial class Resources
    {
        public class Amazon
        {
            //QuotaTypes
            public const string VirtualMachine = "amazon_virtualmachines";
            public const string RamSize = "amazon_ramsize";
            public const string CpuCores = "amazon_cpucores";
            public const string HardDriveSize = "amazon_harddrivesize";
            public const string Snapshots = "amazon_snapshots";
        }
    }
}
