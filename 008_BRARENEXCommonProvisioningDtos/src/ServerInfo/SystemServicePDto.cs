/*
 * Describes one system service: its service name and display name, with its status and start type
 * as strings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ServerInfo
{
    public class SystemServicePDto : StatusPDto
    {
        public string ServiceName { get; set; }
        public string DisplayName { get; set; }
        public string Status { get; set; }
        public string StartType { get; set; }
    }
}
