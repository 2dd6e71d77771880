/*
 * Declares operations a hosting service exposes over arrays of service items: an installed check,
 * disk and bandwidth readings, and billing suspend/resume.
 */
using BRARENEX.Common.Provisioning.Dtos;

namespace BRARENEX.Worker.Shared
{
    public interface IHostingServices
    {
        bool IsInstalled();
        ServiceItemDiskSpace[] GetServiceItemsDiskSpace(ServiceItem[] items);
        ServiceItemBandwidth[] GetServiceItemsBandwidth(ServiceItem[] items);
        bool BillingSuspend(ServiceItem[] items);
        bool BillingResume(ServiceItem[] items);
    }
}
