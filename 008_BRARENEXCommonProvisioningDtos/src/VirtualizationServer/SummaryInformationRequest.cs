/*
 * Integer codes that select summary fields, in two ranges: 0 to 7 and 100 to 109.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public enum SummaryInformationRequest : int
    {
        AsynchronousTasks = 108,
        CreationTime = 2,
        ElementName = 1,
        /// <summary>
        /// Codes 8 to 99 have no member, so casting one yields an unnamed value.
        /// </summary>
        EnabledState = 100,
        GuestOperatingSystem = 106,
        HealthState = 109,
        Heartbeat = 104,
        LargeThumbnailImage = 7,
        MediumThumbnailImage = 6,
        MemoryUsage = 103,
        Name = 0,
        Notes = 3,
        NumberOfProcessors = 4,
        ProcessorLoad = 101,
        ProcessorLoadHistory = 102,
        SmallThumbnailImage = 5,
        Snapshots = 107,
        Uptime = 105,
    }
}
