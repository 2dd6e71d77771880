/*
 * Holds a guest operating system's type, name, credentials and network names for a virtual
 * machine. MachineName and Platform are marked IgnoreDataMember and keep no value of their own.
 * MachineName reads and writes VirtualMachineName, and Platform converts to and from IsWindows, so
 * only the stored values go through data-contract serialization.
 */
using System.Runtime.Serialization;
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class VirtualMachineGuestOS : StatusPDto
    {
        public string OSType { get; set; }
        public string OSName { get; set; }
        public string FQDNName { get; set; }
        public string AuthUser { get; set; }
        public string AuthUserPass { get; set; }
        public string OldAuthUserPass { get; set; }
        public string VirtualMachineId { get; set; }
        public string VirtualMachineName { get; set; }
        /// <summary>
        /// Defaults to true, so Platform reports Windows until it is set otherwise.
        /// </summary>
        public bool IsWindows { get; set; } = true;

        public string PublicNetworkName { get; set; }
        public string PrivateNetworkName { get; set; }
        [IgnoreDataMember]
        public string MachineName { get { return VirtualMachineName; } set { VirtualMachineName = value; } }
        [IgnoreDataMember]
        public PlatformWindowsLinux Platform
        {
            get { return IsWindows ? PlatformWindowsLinux.Windows : PlatformWindowsLinux.Linux; }
            // Any value other than Windows sets IsWindows to false, so Platform then reads back as
            // Linux.
            set { IsWindows = value == PlatformWindowsLinux.Windows; }
        }
    }
}
