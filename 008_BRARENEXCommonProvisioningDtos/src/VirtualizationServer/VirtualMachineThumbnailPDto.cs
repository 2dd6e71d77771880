/*
 * Status result that adds a single thumbnail string.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class VirtualMachineThumbnailPDto : StatusPDto
    {
        public string Thumbnail { get; set; }
    }
}
