/*
 * Reports six long counters for a virtual machine's RAM, CPU, disk and bandwidth use on top of
 * StatusPDto's members. Each counter sits in a private backing field behind a plain get/set
 * property. The class fixes no units for any of them.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO.VirtualizationIO
{
    public class VmResourceStatsPDto : StatusPDto
    {
        /// <summary>
        /// These backing fields default to zero, so a counter that was never set reads as 0 and
        /// looks the same as a measured zero.
        /// </summary>
        private long _minRamUsage;
        private long _maxRamUsage;
        /// <summary>
        /// Nothing links Min, Max and Avg; the setters accept any values, even an average outside
        /// the min–max range.
        /// </summary>
        private long _avgRamUsage;
        private long _cpuCycles;
        private long _diskIoUsage;
        private long _bandwidthUsage;
        
        public long MinRamUsage
        {
            set { _minRamUsage = value; }
            get { return _minRamUsage; }
        }

        public long MaxRamUsage
        {
            set { _maxRamUsage = value; }
            get { return _maxRamUsage; }
        }

        public long AvgRamUsage
        {
            set { _avgRamUsage = value; }
            get { return _avgRamUsage; }
        }

        public long CpuCycles
        {
            set { _cpuCycles = value; }
            get { return _cpuCycles; }
        }

        public long DiskIoUsage
        {
            set { _diskIoUsage = value; }
            get { return _diskIoUsage; }
        }

        public long BandwidthUsage
        {
            set { _bandwidthUsage = value; }
            get { return _bandwidthUsage; }
        }
    }
}
