/*
 * Keeps Virtualization quota-type and usage-report strings in Resources.Virtualization; unlike the
 * Azure and Amazon sets, the quota values carry no provider prefix.
 */
namespace BRARENEX.Common.Constants
{
    public partial class Resources
    {
/// <summary>
/// Class for Virtualization
/// </summary>
        #region Virtualization

        public class Virtualization
        {
            //Qutatype types
            public const string VirtualMachine = "virtualmachines";
            public const string RamSize = "ramsize";
            public const string CpuCores = "cpucores";
            public const string HardDriveSize = "harddrivesize";
            public const string ExternalIpAddresses = "externalipaddresses";
            public const string InternalIpAddresses = "internalipaddresses";
            public const string Snapshots = "snapshots";
            //report for Disk usage
            public const string DiskSpace = "diskspace";
            public const string BandWidth = "bandwidth";
            /// <summary>
            /// Same word as BandWidth but with a capital B, so ordinal comparisons treat the two as
            /// different strings.
            /// </summary>
            public const string BandWidthCamelCase = "Bandwidth";
            public const string DiskReport = "diskreport";
            public const string Bandwidthreport = "bandwidthreport";
            /// <summary>
            /// Equals Websites.DiskUsage, so both constants produce the same string.
            /// </summary>
            public const string DiskUsage = "DiskUsage";
            public const string Warning = "Warning";
        }
        #endregion
    }
}
