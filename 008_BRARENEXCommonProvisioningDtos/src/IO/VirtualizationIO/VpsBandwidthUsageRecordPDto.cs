/*
 * Holds one machine's traffic for a date, which is kept as a string. TotalTraffic is stored on its
 * own and is not computed from the input and output values.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO
{
    public class VpsBandwidthUsageRecordPDto
    {
        public string MachineName { get; set; }
        public string Date { get; set; }
        public long InputTraffic { get; set; }
        public long OutputTraffic { get; set; }
        public long TotalTraffic { get; set; }
    }
}
