namespace BRARENEX.Worker.Shared
{
    /// <summary>
    /// A hosting service item, as passed to IHostingServices.
    /// </summary>
    public class ServiceItem
    {
    }

    /// <summary>
    /// Disk space use of a service item, returned by IHostingServices.GetServiceItemsDiskSpace.
    /// </summary>
    public class ServiceItemDiskSpace
    {
    }

    /// <summary>
    /// Bandwidth use of a service item, returned by IHostingServices.GetServiceItemsBandwidth.
    /// </summary>
    public class ServiceItemBandwidth
    {
    }
}
